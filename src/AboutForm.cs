/*
 * Builds a fixed about dialog whose labels stay empty until InitializeInfo reads three assembly
 * attributes, and whose OK button closes it with DialogResult.OK.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Shows the product name, version and description that the assembly's attributes give.
    /// </summary>
    public class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the labels from the assembly's product, version and description attributes.
        /// </summary>
        public void InitializeInfo()
        {
            Assembly assembly = typeof(AboutForm).Assembly;
            // Each of the three attributes must be on the assembly, since the result of
            // GetCustomAttribute is cast and used without a null check.
            string product = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;

            // The product name fills both the caption and the first label, so a product "Foo"
            // gives the caption "About Foo".
            Text = string.Format("About {0}", product);
            productLabel.Text = product;
            versionLabel.Text = string.Format("Version {0}", ((AssemblyInformationalVersionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyInformationalVersionAttribute))).InformationalVersion);
            descriptionLabel.Text = ((AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyDescriptionAttribute))).Description;
        }

        private void InitializeComponent()
        {
            this.productLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // productLabel
            // 
            this.productLabel.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.productLabel.Location = new System.Drawing.Point(12, 12);
            this.productLabel.Name = "productLabel";
            this.productLabel.Size = new System.Drawing.Size(336, 20);
            // 
            // versionLabel
            // 
            this.versionLabel.Location = new System.Drawing.Point(12, 36);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(336, 20);
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Location = new System.Drawing.Point(12, 60);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(336, 48);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(273, 114);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            // 
            // AboutForm
            // 
            this.AcceptButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(360, 149);
            this.Controls.Add(this.productLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private Label productLabel;
        private Label versionLabel;
        private Label descriptionLabel;
        private Button okButton;
    }
}
