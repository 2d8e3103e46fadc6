// Stand-in for System.Windows.Forms.OpenFileDialog, which cannot load into the .NET runtime that
// MonoGame needs. Only the members Main.cs calls: ShowDialog hands on to zenity's GTK file
// chooser, and FileName is the chosen path, or "" when the dialog was cancelled.
using System.Diagnostics;

namespace System.Windows.Forms
{
    public class OpenFileDialog
    {
        public string FileName { get; private set; } = "";

        public void ShowDialog()
        {
            var info = new ProcessStartInfo("zenity", "--file-selection") { RedirectStandardOutput = true };
            using (Process zenity = Process.Start(info))
            {
                FileName = zenity.StandardOutput.ReadToEnd().Trim();
                zenity.WaitForExit();
                if (zenity.ExitCode != 0) FileName = "";
            }
        }
    }
}
