using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Hosts a control in a shown window, as the main window does, so its Visible checks pass.</summary>
internal sealed class Host : IDisposable
{
    public readonly Form Form = new Form();

    public Host(Control control)
    {
        control.Dock = DockStyle.Fill;
        Form.ClientSize = new System.Drawing.Size(600, 400);
        Form.Controls.Add(control);
        Form.Show();
        Application.DoEvents();
    }

    /// <summary>Runs the message loop until the condition holds, ten seconds at most.</summary>
    public static void PumpUntil(Func<bool> condition)
    {
        DateTime end = DateTime.Now.AddSeconds(10);
        while (!condition() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>
    /// Hides the window rather than disposing it: the panels' own timers run on and drop their
    /// work only while hidden.
    /// </summary>
    public void Dispose()
    {
        Form.Hide();
        Application.DoEvents();
    }

    public static string Shipped(string name)
    {
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
    }

    public static readonly TranslationSource Texts = new TranslationSource(Shipped("texts.xml"));
    public static readonly TranslationSource Settings = new TranslationSource(Shipped("settings.xml"));

    /// <summary>A file of the given lines in the temporary folder.</summary>
    public static string TempFile(params string[] lines)
    {
        string path = Path.GetTempFileName();
        File.WriteAllLines(path, lines);
        return path;
    }
}
