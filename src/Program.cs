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

      // Versions below 6 have no UAC elevation, so the form runs in place.
      if (Environment.OSVersion.Version.Major < 6)
        Application.Run(new MainForm());
      else if (IsRunAsAdmin())
        Application.Run(new MainForm());
      else
      {
        //Restart p with admin rights
        ProcessStartInfo pi = new ProcessStartInfo();
        pi.UseShellExecute = true;
        pi.WorkingDirectory = Environment.CurrentDirectory;
        pi.FileName = Application.ExecutablePath;
        // The "runas" verb with UseShellExecute asks the shell for elevation; this process then
        // returns without showing the form.
        pi.Verb = "runas";
        try
        {
          Process.Start(pi);
        }
        catch(Exception except)
        { 
          // If the user declines the elevation prompt, Process.Start throws, the message is shown,
          // and the application exits.
          MessageBox.Show(except.Message, "TORIS Client Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }
  }
}
