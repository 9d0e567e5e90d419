/// <summary>
/// Launches an external program whose path and working directory are read from the registry, then
/// reports whether it is still running after a short wait. The constructor sets IsConfigured only
/// when the registry key exists and the path value is non-empty. SetLaunchMode picks the argument
/// that Launch places between a fixed prefix and suffix.
/// </summary>
public sealed class ProcessLauncher 
{
    private string executablePath;
    private string workingDirectory;
    public bool IsConfigured;
    private string modeArgument;

    public ProcessLauncher()
    {
        if (RegistryReader.KeyExists(StringResolver.Get(174377058)))
        {
            executablePath = RegistryReader.ReadValue(StringResolver.Get(174377058), StringResolver.Get(174376994));
            workingDirectory = RegistryReader.ReadValue(StringResolver.Get(174377058), StringResolver.Get(174377428));
            // The working directory is not checked, so it may be empty.
            if (executablePath != string.Empty)
            {
                IsConfigured = true;
            }
        }
    }

    ~ProcessLauncher()
    {
    }

    public void SetLaunchMode(string mode)
    {
        if (mode == StringResolver.Get(174383298))
        {
            modeArgument = StringResolver.Get(174377414);
            return;
        }
        if (mode == StringResolver.Get(174377457))
        {
            modeArgument = StringResolver.Get(174377448);
            return;
        }
        // Any unrecognised mode falls back to the same argument as the first mode.
        modeArgument = StringResolver.Get(174377414);
    }

    public bool Launch()
    {
        System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo(executablePath);
        processStartInfo.WorkingDirectory = workingDirectory;
        processStartInfo.Arguments = StringResolver.Get(174390531);
        // If SetLaunchMode was never called, modeArgument is null and the concatenation adds
        // nothing.
        processStartInfo.Arguments = processStartInfo.Arguments + modeArgument;
        processStartInfo.Arguments = processStartInfo.Arguments + StringResolver.Get(174377443);
        processStartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;

        System.Diagnostics.Process process = new System.Diagnostics.Process();
        process.StartInfo = processStartInfo;
        process.Start();

        // 400 sleeps of 10 ms give the process about four seconds to exit before it is judged.
        for (int i = 0; i < 400; i++)
        {
            System.Threading.Thread.Sleep(10);
        }

        // An exit within that window counts as a failed launch. Dispose releases the handle but
        // does not stop a process that is still running.
        if (process.HasExited)
        {
            process.Dispose();
            return false;
        }

        process.Dispose();
        return true;
    }
}
