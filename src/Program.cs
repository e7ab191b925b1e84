/*
 * Starts the main window, first making sure the process runs as administrator on Windows versions
 * with major number 6 or higher by relaunching itself through the shell's runas verb.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Principal;

namespace IXRARIO.Expert.Remote
{
  static class Program
  {
    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    private static bool IsRunAsAdmin()
    {
      WindowsIdentity id = WindowsIdentity.GetCurrent();
      WindowsPrincipal principal = new WindowsPrincipal(id);
      return principal.IsInRole(WindowsBuiltInRole.Administrator);
    }

    /// <summary>
    /// 
    /// </summary>
    [STAThread]
    static void Main()
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      // Below major version 6 the form runs without checking the administrator role.
      if (Environment.OSVersion.Version.Major < 6)
        Application.Run(new MainForm());
      else if (IsRunAsAdmin())
        Application.Run(new MainForm());
      else
      {
        // Restart with admin rights
        ProcessStartInfo startInfo = new ProcessStartInfo();
        // The verb is honored only through shell execution; the new copy starts in the same
        // directory, and this process returns from Main without opening a form.
        startInfo.UseShellExecute = true;
        startInfo.WorkingDirectory = Environment.CurrentDirectory;
        startInfo.FileName = Application.ExecutablePath;
        startInfo.Verb = "runas";
        try
        {
          Process.Start(startInfo);
        }
        catch(Exception exception)
        { 
          // Reached when the elevated start fails, for example when the elevation prompt is
          // declined.
          MessageBox.Show(exception.Message, "TORIS Client Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }
  }
}
