public sealed class ProcessLauncher 
{
    private string executablePath;
    private string workingDirectory;
    public bool IsConfigured;
    private string modeArgument;

    public ProcessLauncher() //Constructor
    {
        if (w.yu(StringResolver.awx(174377058)))
        {
            executablePath = w.yt(StringResolver.awx(174377058), StringResolver.awx(174376994));
            workingDirectory = w.yt(StringResolver.awx(174377058), StringResolver.awx(174377428));
            // IsConfigured stays false when the saved path is empty.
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
        if (mode == StringResolver.awx(174383298))
        {
            modeArgument = StringResolver.awx(174377414);
            return;
        }
        if (mode == StringResolver.awx(174377457))
        {
            modeArgument = StringResolver.awx(174377448);
            return;
        }
        // An unrecognised mode gets the same argument as the first mode.
        modeArgument = StringResolver.awx(174377414);
    }

    public bool Launch()
    {
        System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo(executablePath);
        processStartInfo.WorkingDirectory = workingDirectory;
        processStartInfo.Arguments = StringResolver.awx(174390531);
        // If SetLaunchMode was never called, modeArgument is null and adds nothing here.
        processStartInfo.Arguments = processStartInfo.Arguments + modeArgument;
        processStartInfo.Arguments = processStartInfo.Arguments + StringResolver.awx(174377443);
        processStartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;

        System.Diagnostics.Process process = new System.Diagnostics.Process();
        process.StartInfo = processStartInfo;
        process.Start();

        // Blocks the caller for 400 × 10 ms = 4 s before checking. Returns true only if the
        // process is still running after that wait.
        for (int i = 0; i < 400; i++)
        {
            System.Threading.Thread.Sleep(10);
        }

        if (process.HasExited)
        {
            process.Dispose();
            return false;
        }

        process.Dispose();
        return true;
    }
}
