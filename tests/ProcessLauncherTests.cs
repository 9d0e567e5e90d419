/*
 * Tests ProcessLauncher against a key under the current user's registry hive that each test writes
 * and then deletes. The first test points the key at a shipped script and a fresh folder. It
 * launches the program and reads the record the script writes, which shows the arguments it got
 * and the folder it ran in. The second test shows that a missing key or an empty program path
 * leaves the launcher unconfigured.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

public class ProcessLauncherTests
{
    // The registry key and value names are the hidden strings' placeholders (README).
    private const string Key = "174377058";

    private static void Configure(string programPath, string workingFolder)
    {
        // CreateSubKey opens the key if it already exists, so repeated runs overwrite the two
        // values.
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Key))
        {
            key.SetValue("174376994", programPath);
            key.SetValue("174377428", workingFolder);
        }
    }

    [Fact]
    public void TheConfiguredProgramIsStartedInItsFolderWithPrefixModeAndSuffixAndKeepsRunning()
    {
        // A new folder for each run makes sure a record left by an earlier run cannot satisfy the
        // wait.
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Configure(Host.Shipped("companion.sh"), folder);
        try
        {
            ProcessLauncher launcher = new ProcessLauncher();
            launcher.SetLaunchMode("174377457");
            Assert.True(launcher.IsConfigured);
            Assert.True(launcher.Launch());

            string record = Path.Combine(folder, "launched.txt");
            // Waits until the record exists and already holds its folder line, so it is not read
            // while half written.
            Host.PumpUntil(() => File.Exists(record) && File.ReadAllText(record).Contains("folder"));
            // The expected arguments are the prefix, the launch mode and the suffix joined with no
            // separators.
            Assert.Equal(new[] { "arguments: 174390531" + "174377448" + "174377443", "folder: " + folder }, File.ReadAllLines(record));
        }
        finally
        {
            // Deleted in finally so the key cannot leak into the other test.
            Registry.CurrentUser.DeleteSubKeyTree(Key);
        }
    }

    [Fact]
    public void WithoutTheKeyOrWithAnEmptyPathTheLauncherIsNotConfigured()
    {
        // Passing false skips the error when the key is already absent.
        Registry.CurrentUser.DeleteSubKeyTree(Key, false);
        Assert.False(new ProcessLauncher().IsConfigured);

        Configure(string.Empty, Path.GetTempPath());
        try
        {
            Assert.False(new ProcessLauncher().IsConfigured);
        }
        finally
        {
            Registry.CurrentUser.DeleteSubKeyTree(Key);
        }
    }
}
