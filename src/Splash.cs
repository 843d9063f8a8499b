/*
 * About window that shows the product name and the assembly version, and closes when the form or
 * either label is clicked.
 */
using System;
using System.Windows.Forms;

namespace AspNetCompilation
{
	/// <summary>
	/// The program's name and version; a click closes it. The program opens it only as the
	/// About window (StartupSplash false).
	/// </summary>
	public class Splash : Form
	{
		public Splash(bool StartupSplash)
		{
			InitializeComponent();

			// Version prints four parts, e.g. Version 1.0.0.0.
			this.lblVersion.Text = "Version " + typeof(Splash).Assembly.GetName().Version;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblProduct
			// 
			this.lblProduct.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProduct.Location = new System.Drawing.Point(12, 20);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(296, 26);
			this.lblProduct.TabIndex = 0;
			this.lblProduct.Text = "ASP.NET Compiler";
			this.lblProduct.Click += new System.EventHandler(this.Splash_Click);
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(14, 54);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(294, 16);
			this.lblVersion.TabIndex = 1;
			this.lblVersion.Click += new System.EventHandler(this.Splash_Click);
			// 
			// Splash
			// 
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(320, 90);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.lblVersion);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Splash";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About ASP.NET Compiler UI";
			this.Click += new System.EventHandler(this.Splash_Click);
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Label lblVersion;

		private void Splash_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
