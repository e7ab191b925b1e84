/*
 * Runs a password-change dialog for one account on one connection. The constructor stores the
 * connection ID and user name, shows the name read-only, and records the form's starting height.
 * WndProc then uses that height as the tallest the window may be dragged, while MinimumSize sets
 * the smallest. Pressing OK checks the three password boxes in a fixed order, and the first failed
 * check throws an ArgumentException whose message is shown in an error box. If every check passes,
 * the update call is queued with BeginInvoke together with the service URL, connection ID, both
 * passwords and the machine name.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    public partial class EditUserForm : Form
    {
        #region Size constrain by handle WM_GETMINMAXINFO message

        const int WM_GETMINMAXINFO = 0x0024; /* WM_GETMINMAXINFO message */

        /// <summary>
        /// Both structs must keep the native field order, because GetLParam and StructureToPtr copy
        /// them field by field in sequence.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct POINT
        {
            public int X;
            public int Y;
        }

        [StructLayout(LayoutKind.Sequential)]
        struct MINMAXINFO
        {
            public POINT ptReserved;
            public POINT ptMaxSize;
            public POINT ptMaxPosition;
            public POINT ptMinTrackSize;
            public POINT ptMaxTrackSize;
        };
      
        protected override void WndProc(ref Message message)
        {
            if (message.Msg == WM_GETMINMAXINFO)
            {
                // Trap WM_GETMINMAXINFO message
                MINMAXINFO minMaxInfo = (MINMAXINFO)message.GetLParam(typeof(MINMAXINFO));
                minMaxInfo.ptMinTrackSize.X = this.MinimumSize.Width;
                minMaxInfo.ptMinTrackSize.Y = this.MinimumSize.Height;
                // Set max height
                minMaxInfo.ptMaxTrackSize.Y = maxHeight_;
                // Pass the structure back to message.LParam
                Marshal.StructureToPtr(minMaxInfo, message.LParam, true);
            }
            
            // The changed structure is written back before the default handling runs, so the base
            // procedure sees the new limits.
            base.WndProc(ref message);
        }

        private int maxHeight_ = 0;

        #endregion
 
        private Guid connectionID_ = Guid.Empty;
        private string userName_ = null;
        
        public EditUserForm(Guid connectionID, string userName)
        {
            InitializeComponent();
         
            connectionID_ = connectionID;
            userName_ = userName;
           
            // Read after InitializeComponent, so the cap equals the designer size, and the user
            // can never drag the form taller than it opened.
            maxHeight_ = Height;
           
            accountTextBox.Text = userName_;
        }

        private void ValidateCurrentToken(string currentToken, string newToken, string confirmedToken)
        {
            if (string.IsNullOrEmpty(currentToken))
            {
                throw new ArgumentException("Current password cannot be empty.");
            }
        }

        private void ValidateNewToken(string currentToken, string newToken, string confirmedToken)
        {
            if (string.IsNullOrEmpty(newToken))
            {
                throw new ArgumentException("New password cannot be empty.");
            }
            // string.Compare uses the current culture, so two passwords that differ only in ways
            // that culture treats as equal are rejected as identical.
            if (string.Compare(currentToken, newToken) == 0)
            {
                throw new ArgumentException("Current and new password must be different.");
            }
        }

        private void ValidateConfirmedToken(string currentToken, string newToken, string confirmedToken)
        {
            if (string.IsNullOrEmpty(confirmedToken))
            {
                throw new ArgumentException("Confirmed password cannot be empty.");
            }
            // Since new and confirmed must match and new already differs from current, this check
            // only changes which message appears: with current "a", new "b" and confirmed "a",
            // this error is reported instead of the mismatch.
            if (string.Compare(currentToken, confirmedToken) == 0)
            {
                throw new ArgumentException("Current and confirmed password must be different.");
            }
            if (string.Compare(newToken, confirmedToken) != 0)
            {
                throw new ArgumentException("New and confirmed password mismatch.");
            }
        }

        private void acceptButton_Click(object sender, EventArgs args)
        {
            try
            {
                // Validate the three passwords
                ValidateCurrentToken(currentTokenTextBox.Text, newTokenTextBox.Text, confirmedTokenTextBox.Text);
                ValidateNewToken(currentTokenTextBox.Text, newTokenTextBox.Text, confirmedTokenTextBox.Text);
                ValidateConfirmedToken(currentTokenTextBox.Text, newTokenTextBox.Text, confirmedTokenTextBox.Text);
                // Send the password change to the service
                BeginInvoke(DelegateHelper.FromAction6<Form, string, Guid, string, string, string>(Methods.UpdatePassword), this, SettingOptionsHolder.Singleton.Instance.ServiceURL, connectionID_, currentTokenTextBox.Text, newTokenTextBox.Text, Environment.MachineName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Update Password Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
