using System;
using System.IO;
using System.Windows.Forms;

internal static class Program
{
    /// <summary>
    /// Starts the main window. The readings file and the packets file may be given in that order;
    /// otherwise the samples beside the program are replayed.
    /// </summary>
    [STAThread]
    private static void Main(string[] args)
    {
        Application.EnableVisualStyles();
        string folder = Application.StartupPath + Path.DirectorySeparatorChar;
        string readingsFile = (args.Length > 0) ? args[0] : folder + "readings.txt";
        string packetsFile = (args.Length > 1) ? args[1] : folder + "packets.txt";
        Application.Run(new MainWindow(readingsFile, packetsFile));
    }
}
