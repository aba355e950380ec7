/*
 * Fixed-size about box laid out from its resource file; the constructor then overrides the version
 * label and icon in code.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cyteren.WinClient.Forms {
	public class AboutDialog : Form {
		public AboutDialog() {
			InitializeComponent();
			labelVersion.Text = AssemblyConstants.VERSION;
			this.Icon = Cyteren.WinClient.Properties.Resources.icon_program;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
			this.label1 = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.aboutTextBox = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// labelVersion
			// 
			this.labelVersion.AccessibleDescription = null;
			this.labelVersion.AccessibleName = null;
			resources.ApplyResources(this.labelVersion, "labelVersion");
			this.labelVersion.Name = "labelVersion";
			// 
			// buttonOK
			// 
			this.buttonOK.AccessibleDescription = null;
			this.buttonOK.AccessibleName = null;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.BackgroundImage = null;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonOK.Font = null;
			this.buttonOK.MinimumSize = new System.Drawing.Size(84, 23);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// aboutTextBox
			// 
			this.aboutTextBox.AccessibleDescription = null;
			this.aboutTextBox.AccessibleName = null;
			resources.ApplyResources(this.aboutTextBox, "aboutTextBox");
			this.aboutTextBox.BackgroundImage = null;
			this.aboutTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.aboutTextBox.Font = null;
			this.aboutTextBox.Name = "aboutTextBox";
			this.aboutTextBox.ReadOnly = true;
			this.aboutTextBox.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.aboutTextBox_LinkClicked);
			// 
			// AboutDialog
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.aboutTextBox);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.label1);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private IContainer components;
		private Label label1;
		private Label labelVersion;
		private Button buttonOK;
		private RichTextBox aboutTextBox;

		private void aboutTextBox_LinkClicked(object sender, LinkClickedEventArgs e) {
			// Hands the clicked link text to the shell, which opens it with the registered default
			// handler.
			System.Diagnostics.Process.Start(e.LinkText);
		}
	}
}
