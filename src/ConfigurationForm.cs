/*
 * Edits Configurations.FtpClientShell in a text box whose BindingSource names the public
 * Configurations field. Load calls BindData to fill the box. Save calls UnbindData first, so the
 * typed text is in the field before all configurations are written to disk.
 */
using System;
using System.Windows.Forms;
using Westwind.Windows;

namespace AspNetCompilation
{
	/// <summary>
	/// The Options window: edits the FTP client command and saves the configurations.
	/// </summary>
	public class ConfigurationForm : Westwind.Windows.wwWinForm
	{
		public AspNetCompilerConfigurations Configurations;

		public ConfigurationForm(AspNetCompilerConfigurations Configurations)
		{
			InitializeComponent();

			this.Configurations = Configurations;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblFtpClientShell = new System.Windows.Forms.Label();
			this.txtFtpClientShell = new Westwind.Windows.wwTextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblFtpClientShell
			// 
			this.lblFtpClientShell.Location = new System.Drawing.Point(12, 12);
			this.lblFtpClientShell.Name = "lblFtpClientShell";
			this.lblFtpClientShell.Size = new System.Drawing.Size(400, 14);
			this.lblFtpClientShell.TabIndex = 0;
			this.lblFtpClientShell.Text = "FTP Client command line (executable, then its arguments):";
			// 
			// txtFtpClientShell
			// 
			this.txtFtpClientShell.BindingSource = "Configurations";
			this.txtFtpClientShell.BindingSourceMember = "FtpClientShell";
			this.txtFtpClientShell.Location = new System.Drawing.Point(12, 29);
			this.txtFtpClientShell.Name = "txtFtpClientShell";
			this.txtFtpClientShell.Size = new System.Drawing.Size(400, 21);
			this.txtFtpClientShell.TabIndex = 1;
			this.txtFtpClientShell.UserFieldName = "FtpClientShell";
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(256, 62);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "&Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(337, 62);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// ConfigurationForm
			// 
			this.AcceptButton = this.btnSave;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(424, 97);
			this.Controls.Add(this.lblFtpClientShell);
			this.Controls.Add(this.txtFtpClientShell);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfigurationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.Load += new System.EventHandler(this.ConfigurationForm_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.Label lblFtpClientShell;
		private Westwind.Windows.wwTextBox txtFtpClientShell;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;

		private void ConfigurationForm_Load(object sender, EventArgs e)
		{
			this.BindData();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			this.UnbindData();
			this.Configurations.Save();

			this.Close();
		}
	}
}
