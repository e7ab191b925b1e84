/*
 * Shows the sign-in dialog with the stored service URL already filled in. OK hands the typed
 * fields to Methods.Connect, and Cancel closes the dialog with DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// The sign-in dialog: service URL, account and password. OK signs in through Methods.Connect,
    /// which closes the dialog on success and shows the service's error otherwise.
    /// </summary>
    public class ConnectForm : Form
    {
        public ConnectForm()
        {
            InitializeComponent();

            // Reads the settings singleton, so its instance must exist before this form is built,
            // as MainForm ensures.
            serviceURLTextBox.Text = SettingOptionsHolder.Singleton.Instance.ServiceURL;
        }

        private void acceptButton_Click(object sender, EventArgs args)
        {
            // acceptButton has no DialogResult, so the dialog stays open unless Connect closes it.
            Methods.Connect(this, serviceURLTextBox.Text, accountTextBox.Text, passwordTextBox.Text, Environment.MachineName);
        }

        private void InitializeComponent()
        {
            this.serviceURLLabel = new System.Windows.Forms.Label();
            this.serviceURLTextBox = new System.Windows.Forms.TextBox();
            this.accountLabel = new System.Windows.Forms.Label();
            this.accountTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.acceptButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // serviceURLLabel
            // 
            this.serviceURLLabel.Location = new System.Drawing.Point(12, 15);
            this.serviceURLLabel.Name = "serviceURLLabel";
            this.serviceURLLabel.Size = new System.Drawing.Size(80, 20);
            this.serviceURLLabel.Text = "Service URL:";
            // 
            // serviceURLTextBox
            // 
            this.serviceURLTextBox.Location = new System.Drawing.Point(98, 12);
            this.serviceURLTextBox.Name = "serviceURLTextBox";
            this.serviceURLTextBox.Size = new System.Drawing.Size(250, 20);
            this.serviceURLTextBox.TabIndex = 0;
            // 
            // accountLabel
            // 
            this.accountLabel.Location = new System.Drawing.Point(12, 41);
            this.accountLabel.Name = "accountLabel";
            this.accountLabel.Size = new System.Drawing.Size(80, 20);
            this.accountLabel.Text = "Account:";
            // 
            // accountTextBox
            // 
            this.accountTextBox.Location = new System.Drawing.Point(98, 38);
            this.accountTextBox.Name = "accountTextBox";
            this.accountTextBox.Size = new System.Drawing.Size(250, 20);
            this.accountTextBox.TabIndex = 1;
            // 
            // passwordLabel
            // 
            this.passwordLabel.Location = new System.Drawing.Point(12, 67);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(80, 20);
            this.passwordLabel.Text = "Password:";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(98, 64);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(250, 20);
            this.passwordTextBox.TabIndex = 2;
            this.passwordTextBox.UseSystemPasswordChar = true;
            // 
            // acceptButton
            // 
            this.acceptButton.Location = new System.Drawing.Point(192, 96);
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.Size = new System.Drawing.Size(75, 23);
            this.acceptButton.TabIndex = 3;
            this.acceptButton.Text = "OK";
            this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(273, 96);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            // 
            // ConnectForm
            // 
            this.AcceptButton = this.acceptButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(360, 131);
            this.Controls.Add(this.serviceURLLabel);
            this.Controls.Add(this.serviceURLTextBox);
            this.Controls.Add(this.accountLabel);
            this.Controls.Add(this.accountTextBox);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.acceptButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connect";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label serviceURLLabel;
        private TextBox serviceURLTextBox;
        private Label accountLabel;
        private TextBox accountTextBox;
        private Label passwordLabel;
        private TextBox passwordTextBox;
        private Button acceptButton;
        private Button cancelButton;
    }
}
