/*
 * A Windows Forms front end that edits named compiler configurations and runs a compile in the
 * background. On load it reads the stored configurations, binds the current entry (the Compiler
 * field) to the form and fills the .NET version list. Picking a name in the toolbar combo box
 * loads that entry and rebinds the form. Form values flow back into Compiler through UnbindData,
 * which the save, new and compile paths call first. A compile runs on a worker thread while the
 * entry-switching controls are disabled, and its result comes back on the UI thread as HTML, shown
 * in the embedded browser through a temporary file in the working directory.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Westwind.Windows;
using System.Threading;
using Westwind.Windows.Dialogs;
using System.Diagnostics;
using System.IO;

namespace AspNetCompilation
{
	/// <summary>
	/// Holds two pieces of state shared by every handler: Configurations, the full set of entries,
	/// and Compiler, the single entry currently bound to the controls.
	/// </summary>
	public class AspNetCompilerForm : Westwind.Windows.wwWinForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		

		

		public AspNetCompilerForm()
		{
			// Only builds the controls; configuration data is read later in
			// AspNetCompilerForm_Load.
			InitializeComponent();
			
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components such as the ToolTip are released only on an explicit Dispose, not
			// from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AspNetCompilerForm));
			this.MainMenu = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tbBatchFile = new System.Windows.Forms.ToolStripMenuItem();
			this.tbSaveCompilerOutput = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.tbConfigure = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tbGoProductPage = new System.Windows.Forms.ToolStripMenuItem();
			this.tbGoSupport = new System.Windows.Forms.ToolStripMenuItem();
			this.tbGoWestwind = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tbAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.Status = new System.Windows.Forms.StatusStrip();
			this.lblStatusMain = new System.Windows.Forms.ToolStripStatusLabel();
			this.Toolbar = new System.Windows.Forms.ToolStrip();
			this.tbConfiguration = new System.Windows.Forms.ToolStripComboBox();
			this.tbSaveConfiguration = new System.Windows.Forms.ToolStripButton();
			this.tbNewConfiguration = new System.Windows.Forms.ToolStripButton();
			this.tbDeleteConfiguration = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tbCompile = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.tbOutputDir = new System.Windows.Forms.ToolStripButton();
			this.tbFtpClient = new System.Windows.Forms.ToolStripButton();
			this.txtProjectPath = new Westwind.Windows.wwTextBox();
			this.lblProjectDirectory = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtOutputDirectory = new Westwind.Windows.wwTextBox();
			this.radVirtual = new System.Windows.Forms.RadioButton();
			this.radDirectory = new System.Windows.Forms.RadioButton();
			this.txtDotNetVersion = new Westwind.Windows.wwComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.Browser = new System.Windows.Forms.WebBrowser();
			this.wwLine1 = new Westwind.Windows.wwLine();
			this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.chkFixedNames = new Westwind.Windows.wwCheckBox();
			this.chkDebug = new Westwind.Windows.wwCheckBox();
			this.chkOverwrite = new Westwind.Windows.wwCheckBox();
			this.chkUpdateable = new Westwind.Windows.wwCheckBox();
			this.btnWebProjectPath = new System.Windows.Forms.Button();
			this.btnOutputDirectoryPath = new System.Windows.Forms.Button();
			this.imgWestwindLogo = new System.Windows.Forms.PictureBox();
			this.imgWave = new System.Windows.Forms.PictureBox();
			this.grpCompile = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblMergePrefix = new System.Windows.Forms.Label();
			this.txtMergePrefix = new Westwind.Windows.wwTextBox();
			this.lblOutputAssembly = new System.Windows.Forms.Label();
			this.txtOutputAssembly = new Westwind.Windows.wwTextBox();
			this.radMergeNone = new System.Windows.Forms.RadioButton();
			this.radMergeDir = new System.Windows.Forms.RadioButton();
			this.radMergeSingle = new System.Windows.Forms.RadioButton();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.MainMenu.SuspendLayout();
			this.Status.SuspendLayout();
			this.Toolbar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgWestwindLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgWave)).BeginInit();
			this.grpCompile.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// MainMenu
			// 
			this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.MainMenu.Location = new System.Drawing.Point(0, 0);
			this.MainMenu.Name = "MainMenu";
			this.MainMenu.Size = new System.Drawing.Size(597, 24);
			this.MainMenu.TabIndex = 0;
			this.MainMenu.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSave,
            this.mnuExit});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// mnuSave
			// 
			this.mnuSave.Name = "mnuSave";
			this.mnuSave.ShortcutKeyDisplayString = "Ctrl+S";
			this.mnuSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.mnuSave.Size = new System.Drawing.Size(168, 22);
			this.mnuSave.Text = "Save Entry";
			this.mnuSave.Click += new System.EventHandler(this.ToolbarButton_click);
			// 
			// mnuExit
			// 
			this.mnuExit.Name = "mnuExit";
			this.mnuExit.Size = new System.Drawing.Size(168, 22);
			this.mnuExit.Text = "E&xit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbBatchFile,
            this.tbSaveCompilerOutput,
            this.toolStripSeparator5,
            this.tbConfigure});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
			this.toolsToolStripMenuItem.Text = "Tools";
			// 
			// tbBatchFile
			// 
			this.tbBatchFile.Name = "tbBatchFile";
			this.tbBatchFile.Size = new System.Drawing.Size(236, 22);
			this.tbBatchFile.Text = "Create Batch File from Settings";
			this.tbBatchFile.Click += new System.EventHandler(this.ToolbarButton_click);
			// 
			// tbSaveCompilerOutput
			// 
			this.tbSaveCompilerOutput.Name = "tbSaveCompilerOutput";
			this.tbSaveCompilerOutput.Size = new System.Drawing.Size(236, 22);
			this.tbSaveCompilerOutput.Text = "Save Last Compiler Output";
			this.tbSaveCompilerOutput.Click += new System.EventHandler(this.ToolbarButton_click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(233, 6);
			// 
			// tbConfigure
			// 
			this.tbConfigure.Name = "tbConfigure";
			this.tbConfigure.Size = new System.Drawing.Size(236, 22);
			this.tbConfigure.Text = "Options";
			this.tbConfigure.Click += new System.EventHandler(this.ToolbarButton_click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem1,
            this.toolStripSeparator3,
            this.tbGoProductPage,
            this.tbGoSupport,
            this.tbGoWestwind,
            this.toolStripSeparator2,
            this.tbAbout});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// helpToolStripMenuItem1
			// 
			this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
			this.helpToolStripMenuItem1.Size = new System.Drawing.Size(222, 22);
			this.helpToolStripMenuItem1.Text = "Help";
			this.helpToolStripMenuItem1.Click += new System.EventHandler(this.ToolbarButton_click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(219, 6);
			// 
			// tbGoProductPage
			// 
			this.tbGoProductPage.Name = "tbGoProductPage";
			this.tbGoProductPage.Size = new System.Drawing.Size(222, 22);
			this.tbGoProductPage.Text = "Product Home";
			this.tbGoProductPage.Click += new System.EventHandler(this.ToolbarButton_click);
			// 
			// tbGoSupport
			// 
			this.tbGoSupport.Name = "tbGoSupport";
			this.tbGoSupport.Size = new System.Drawing.Size(222, 22);
			this.tbGoSupport.Text = "Support";
			this.tbGoSupport.Click += new System.EventHandler(this.ToolbarButton_click);
			// 
			// tbGoWestwind
			// 
			this.tbGoWestwind.Name = "tbGoWestwind";
			this.tbGoWestwind.Size = new System.Drawing.Size(222, 22);
			this.tbGoWestwind.Text = "Sample Vendor Software";
			this.tbGoWestwind.Click += new System.EventHandler(this.ToolbarButton_click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(219, 6);
			// 
			// tbAbout
			// 
			this.tbAbout.Name = "tbAbout";
			this.tbAbout.Size = new System.Drawing.Size(222, 22);
			this.tbAbout.Text = "About ASP.NET Compiler UI";
			this.tbAbout.Click += new System.EventHandler(this.ToolbarButton_click);
			// 
			// Status
			// 
			this.Status.BackColor = System.Drawing.SystemColors.Control;
			this.Status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatusMain});
			this.Status.Location = new System.Drawing.Point(0, 574);
			this.Status.Name = "Status";
			this.Status.Size = new System.Drawing.Size(597, 22);
			this.Status.TabIndex = 1;
			this.Status.Text = "Status";
			// 
			// lblStatusMain
			// 
			this.lblStatusMain.Name = "lblStatusMain";
			this.lblStatusMain.Size = new System.Drawing.Size(39, 17);
			this.lblStatusMain.Text = "Ready";
			// 
			// Toolbar
			// 
			this.Toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbConfiguration,
            this.tbSaveConfiguration,
            this.tbNewConfiguration,
            this.tbDeleteConfiguration,
            this.toolStripSeparator1,
            this.tbCompile,
            this.toolStripSeparator4,
            this.tbOutputDir,
            this.tbFtpClient});
			this.Toolbar.Location = new System.Drawing.Point(0, 24);
			this.Toolbar.Name = "Toolbar";
			this.Toolbar.Size = new System.Drawing.Size(597, 25);
			this.Toolbar.TabIndex = 2;
			// 
			// tbConfiguration
			// 
			this.tbConfiguration.Name = "tbConfiguration";
			this.tbConfiguration.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.tbConfiguration.Size = new System.Drawing.Size(121, 25);
			this.tbConfiguration.SelectedIndexChanged += new System.EventHandler(this.tbConfiguration_SelectedIndexChanged);
			// 
			// tbSaveConfiguration
			// 
			this.tbSaveConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("tbSaveConfiguration.Image")));
			this.tbSaveConfiguration.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbSaveConfiguration.Name = "tbSaveConfiguration";
			this.tbSaveConfiguration.Size = new System.Drawing.Size(51, 22);
			this.tbSaveConfiguration.Text = "&Save";
			this.tbSaveConfiguration.ToolTipText = "Saves all entries to disk.";
			this.tbSaveConfiguration.Click += new System.EventHandler(this.ToolbarButton_click);
			// 
			// tbNewConfiguration
			// 
			this.tbNewConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("tbNewConfiguration.Image")));
			this.tbNewConfiguration.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbNewConfiguration.Name = "tbNewConfiguration";
			this.tbNewConfiguration.Size = new System.Drawing.Size(51, 22);
			this.tbNewConfiguration.Text = "&New";
			this.tbNewConfiguration.ToolTipText = "Creates a new Configuration";
			this.tbNewConfiguration.Click += new System.EventHandler(this.ToolbarButton_click);
			// 
			// tbDeleteConfiguration
			// 
			this.tbDeleteConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("tbDeleteConfiguration.Image")));
			this.tbDeleteConfiguration.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbDeleteConfiguration.Name = "tbDeleteConfiguration";
			this.tbDeleteConfiguration.Size = new System.Drawing.Size(60, 22);
			this.tbDeleteConfiguration.Text = "Delete";
			this.tbDeleteConfiguration.ToolTipText = "Deletes a Configuration";
			this.tbDeleteConfiguration.Click += new System.EventHandler(this.ToolbarButton_click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tbCompile
			// 
			this.tbCompile.Image = ((System.Drawing.Image)(resources.GetObject("tbCompile.Image")));
			this.tbCompile.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbCompile.Name = "tbCompile";
			this.tbCompile.Size = new System.Drawing.Size(72, 22);
			this.tbCompile.Text = "Compile";
			this.tbCompile.ToolTipText = "Compiles the current project.";
			this.tbCompile.Click += new System.EventHandler(this.ToolbarButton_click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// tbOutputDir
			// 
			this.tbOutputDir.Image = global::AspNetCompilation.Properties.Resources.Folder;
			this.tbOutputDir.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbOutputDir.Name = "tbOutputDir";
			this.tbOutputDir.Size = new System.Drawing.Size(101, 22);
			this.tbOutputDir.Text = "Output Folder";
			this.tbOutputDir.Click += new System.EventHandler(this.ToolbarButton_click);
			// 
			// tbFtpClient
			// 
			this.tbFtpClient.Image = global::AspNetCompilation.Properties.Resources.upload;
			this.tbFtpClient.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbFtpClient.Name = "tbFtpClient";
			this.tbFtpClient.Size = new System.Drawing.Size(81, 22);
			this.tbFtpClient.Text = "FTP Client";
			this.tbFtpClient.Click += new System.EventHandler(this.ToolbarButton_click);
			// 
			// txtProjectPath
			// 
			this.txtProjectPath.BindingErrorMessage = null;
			this.txtProjectPath.BindingSource = "Compiler";
			this.txtProjectPath.BindingSourceMember = "ProjectPath";
			this.txtProjectPath.DisplayFormat = null;
			this.txtProjectPath.InputType = Westwind.Windows.TextBoxInputTypes.Text;
			this.txtProjectPath.Location = new System.Drawing.Point(152, 78);
			this.txtProjectPath.Name = "txtProjectPath";
			this.txtProjectPath.Size = new System.Drawing.Size(418, 21);
			this.txtProjectPath.TabIndex = 3;
			this.ToolTip.SetToolTip(this.txtProjectPath, "Web project path. Specify either a physical directory, or an IIS Virtual directory" +
        " (ie. /WebStore).");
			this.txtProjectPath.UserFieldName = "ProjectPath";
			// 
			// lblProjectDirectory
			// 
			this.lblProjectDirectory.Location = new System.Drawing.Point(152, 62);
			this.lblProjectDirectory.Name = "lblProjectDirectory";
			this.lblProjectDirectory.Size = new System.Drawing.Size(114, 13);
			this.lblProjectDirectory.TabIndex = 4;
			this.lblProjectDirectory.Text = "Web Project Path:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(152, 110);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(164, 14);
			this.label2.TabIndex = 5;
			this.label2.Text = "Output directory to compile to:";
			// 
			// txtOutputDirectory
			// 
			this.txtOutputDirectory.BindingErrorMessage = null;
			this.txtOutputDirectory.BindingSource = "Compiler";
			this.txtOutputDirectory.BindingSourceMember = "TargetPath";
			this.txtOutputDirectory.DisplayFormat = null;
			this.txtOutputDirectory.InputType = Westwind.Windows.TextBoxInputTypes.Text;
			this.txtOutputDirectory.Location = new System.Drawing.Point(152, 127);
			this.txtOutputDirectory.Name = "txtOutputDirectory";
			this.txtOutputDirectory.Size = new System.Drawing.Size(418, 21);
			this.txtOutputDirectory.TabIndex = 6;
			this.ToolTip.SetToolTip(this.txtOutputDirectory, "Physical output directory for the compiled project. Must be a OS file path.");
			this.txtOutputDirectory.UserFieldName = "OutputDirectory";
			// 
			// radVirtual
			// 
			this.radVirtual.AutoSize = true;
			this.radVirtual.Location = new System.Drawing.Point(440, 58);
			this.radVirtual.Name = "radVirtual";
			this.radVirtual.Size = new System.Drawing.Size(55, 17);
			this.radVirtual.TabIndex = 1;
			this.radVirtual.Text = "Virtual";
			this.radVirtual.CheckedChanged += new System.EventHandler(this.radVirtual_CheckedChanged);
			// 
			// radDirectory
			// 
			this.radDirectory.AutoSize = true;
			this.radDirectory.Location = new System.Drawing.Point(505, 58);
			this.radDirectory.Name = "radDirectory";
			this.radDirectory.Size = new System.Drawing.Size(69, 17);
			this.radDirectory.TabIndex = 2;
			this.radDirectory.Text = "Directory";
			// 
			// txtDotNetVersion
			// 
			this.txtDotNetVersion.BindingErrorMessage = null;
			this.txtDotNetVersion.BindingProperty = "Text";
			this.txtDotNetVersion.BindingSource = "Compiler";
			this.txtDotNetVersion.BindingSourceMember = "AspNetVersion";
			this.txtDotNetVersion.DisplayFormat = null;
			this.txtDotNetVersion.FormattingEnabled = true;
			this.txtDotNetVersion.Location = new System.Drawing.Point(442, 157);
			this.txtDotNetVersion.Name = "txtDotNetVersion";
			this.txtDotNetVersion.Size = new System.Drawing.Size(128, 21);
			this.txtDotNetVersion.TabIndex = 9;
			this.ToolTip.SetToolTip(this.txtDotNetVersion, "Allows you to select which version of .NET is used to compile this project. Only " +
        "version 2.x and later shows up here.");
			this.txtDotNetVersion.UserFieldName = "AspNetVersion";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(362, 158);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(74, 18);
			this.label3.TabIndex = 8;
			this.label3.Text = ".NET Version:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Browser
			// 
			this.Browser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Browser.Location = new System.Drawing.Point(150, 368);
			this.Browser.Name = "Browser";
			this.Browser.Size = new System.Drawing.Size(444, 204);
			this.Browser.TabIndex = 13;
			// 
			// wwLine1
			// 
			this.wwLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.wwLine1.LineColor = System.Drawing.Color.DarkGray;
			this.wwLine1.LineSlant = Westwind.Windows.LineSlant.Horizontal;
			this.wwLine1.LineWidth = 1;
			this.wwLine1.Location = new System.Drawing.Point(155, 364);
			this.wwLine1.Name = "wwLine1";
			this.wwLine1.Quality = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			this.wwLine1.ShadowColor = System.Drawing.SystemColors.ActiveBorder;
			this.wwLine1.Size = new System.Drawing.Size(435, 3);
			this.wwLine1.Style = Westwind.Windows.DrawStyle.Inset;
			this.wwLine1.TabIndex = 12;
			this.wwLine1.Text = "LineSeparator";
			// 
			// chkFixedNames
			// 
			this.chkFixedNames.AutoSize = true;
			this.chkFixedNames.BindingErrorMessage = null;
			this.chkFixedNames.BindingSource = "Compiler";
			this.chkFixedNames.BindingSourceMember = "FixedNames";
			this.chkFixedNames.DisplayFormat = null;
			this.chkFixedNames.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkFixedNames.Location = new System.Drawing.Point(239, 45);
			this.chkFixedNames.Name = "chkFixedNames";
			this.chkFixedNames.Size = new System.Drawing.Size(163, 18);
			this.chkFixedNames.TabIndex = 3;
			this.chkFixedNames.Text = "Fixed names for assemblies";
			this.ToolTip.SetToolTip(this.chkFixedNames, "When checked writes one assembly per ASPX/ASCX/MASTER etc. file. The assembly nam" +
        "e is the same for each compilation.");
			this.chkFixedNames.UserFieldName = "chkFixedNames";
			// 
			// chkDebug
			// 
			this.chkDebug.AutoSize = true;
			this.chkDebug.BindingErrorMessage = null;
			this.chkDebug.BindingSource = "Compiler";
			this.chkDebug.BindingSourceMember = "DebugMode";
			this.chkDebug.DisplayFormat = null;
			this.chkDebug.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkDebug.Location = new System.Drawing.Point(239, 22);
			this.chkDebug.Name = "chkDebug";
			this.chkDebug.Size = new System.Drawing.Size(155, 18);
			this.chkDebug.TabIndex = 1;
			this.chkDebug.Text = "Compile with Debug mode";
			this.ToolTip.SetToolTip(this.chkDebug, "Compiles the project with Debug Mode set to true.");
			this.chkDebug.UserFieldName = "chkDebug";
			// 
			// chkOverwrite
			// 
			this.chkOverwrite.AutoSize = true;
			this.chkOverwrite.BindingErrorMessage = null;
			this.chkOverwrite.BindingSource = "Compiler";
			this.chkOverwrite.BindingSourceMember = "OverwriteTargetPath";
			this.chkOverwrite.DisplayFormat = null;
			this.chkOverwrite.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkOverwrite.Location = new System.Drawing.Point(13, 45);
			this.chkOverwrite.Name = "chkOverwrite";
			this.chkOverwrite.Size = new System.Drawing.Size(140, 18);
			this.chkOverwrite.TabIndex = 2;
			this.chkOverwrite.Text = "Overwrite output path";
			this.ToolTip.SetToolTip(this.chkOverwrite, "Overwrites all files in the output directory on every build.");
			this.chkOverwrite.UserFieldName = "chkOverwrite";
			// 
			// chkUpdateable
			// 
			this.chkUpdateable.AutoSize = true;
			this.chkUpdateable.BindingErrorMessage = null;
			this.chkUpdateable.BindingSource = "Compiler";
			this.chkUpdateable.BindingSourceMember = "Updateable";
			this.chkUpdateable.DisplayFormat = null;
			this.chkUpdateable.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkUpdateable.Location = new System.Drawing.Point(13, 22);
			this.chkUpdateable.Name = "chkUpdateable";
			this.chkUpdateable.Size = new System.Drawing.Size(155, 18);
			this.chkUpdateable.TabIndex = 0;
			this.chkUpdateable.Text = "ASPX files are updateable";
			this.ToolTip.SetToolTip(this.chkUpdateable, "Determines whether ASPX files contain source. If not updateable all ASPX code is " +
        "stripped by the compiler.");
			this.chkUpdateable.UserFieldName = "chkUpdateable";
			// 
			// btnWebProjectPath
			// 
			this.btnWebProjectPath.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnWebProjectPath.Location = new System.Drawing.Point(570, 78);
			this.btnWebProjectPath.Name = "btnWebProjectPath";
			this.btnWebProjectPath.Size = new System.Drawing.Size(22, 22);
			this.btnWebProjectPath.TabIndex = 4;
			this.btnWebProjectPath.Text = "...";
			this.btnWebProjectPath.Click += new System.EventHandler(this.btnWebProjectPath_Click);
			// 
			// btnOutputDirectoryPath
			// 
			this.btnOutputDirectoryPath.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOutputDirectoryPath.Location = new System.Drawing.Point(570, 127);
			this.btnOutputDirectoryPath.Name = "btnOutputDirectoryPath";
			this.btnOutputDirectoryPath.Size = new System.Drawing.Size(22, 22);
			this.btnOutputDirectoryPath.TabIndex = 7;
			this.btnOutputDirectoryPath.Text = "...";
			this.btnOutputDirectoryPath.Click += new System.EventHandler(this.btnOutputDirectoryPath_Click);
			// 
			// imgWestwindLogo
			// 
			this.imgWestwindLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.imgWestwindLogo.BackColor = System.Drawing.SystemColors.Control;
			this.imgWestwindLogo.Image = ((System.Drawing.Image)(resources.GetObject("imgWestwindLogo.Image")));
			this.imgWestwindLogo.Location = new System.Drawing.Point(475, 578);
			this.imgWestwindLogo.Name = "imgWestwindLogo";
			this.imgWestwindLogo.Size = new System.Drawing.Size(99, 17);
			this.imgWestwindLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imgWestwindLogo.TabIndex = 20;
			this.imgWestwindLogo.TabStop = false;
			this.imgWestwindLogo.MouseLeave += new System.EventHandler(this.imgWestwindLogo_MouseLeave);
			this.imgWestwindLogo.Click += new System.EventHandler(this.imgWestwindLogo_Click);
			this.imgWestwindLogo.MouseHover += new System.EventHandler(this.imgWestwindLogo_MouseHover);
			// 
			// imgWave
			// 
			this.imgWave.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.imgWave.Image = global::AspNetCompilation.Properties.Resources.BackgroundImage;
			this.imgWave.Location = new System.Drawing.Point(0, 49);
			this.imgWave.Name = "imgWave";
			this.imgWave.Size = new System.Drawing.Size(143, 525);
			this.imgWave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imgWave.TabIndex = 25;
			this.imgWave.TabStop = false;
			// 
			// grpCompile
			// 
			this.grpCompile.Controls.Add(this.chkFixedNames);
			this.grpCompile.Controls.Add(this.chkDebug);
			this.grpCompile.Controls.Add(this.chkOverwrite);
			this.grpCompile.Controls.Add(this.chkUpdateable);
			this.grpCompile.Location = new System.Drawing.Point(152, 178);
			this.grpCompile.Name = "grpCompile";
			this.grpCompile.Size = new System.Drawing.Size(418, 73);
			this.grpCompile.TabIndex = 10;
			this.grpCompile.TabStop = false;
			this.grpCompile.Text = " Compilation ";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblMergePrefix);
			this.groupBox1.Controls.Add(this.txtMergePrefix);
			this.groupBox1.Controls.Add(this.lblOutputAssembly);
			this.groupBox1.Controls.Add(this.txtOutputAssembly);
			this.groupBox1.Controls.Add(this.radMergeNone);
			this.groupBox1.Controls.Add(this.radMergeDir);
			this.groupBox1.Controls.Add(this.radMergeSingle);
			this.groupBox1.Location = new System.Drawing.Point(152, 257);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(418, 93);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " Merging ";
			// 
			// lblMergePrefix
			// 
			this.lblMergePrefix.AutoSize = true;
			this.lblMergePrefix.Location = new System.Drawing.Point(140, 46);
			this.lblMergePrefix.Name = "lblMergePrefix";
			this.lblMergePrefix.Size = new System.Drawing.Size(87, 13);
			this.lblMergePrefix.TabIndex = 4;
			this.lblMergePrefix.Text = "Assembly Prefix:";
			// 
			// txtMergePrefix
			// 
			this.txtMergePrefix.BindingErrorMessage = null;
			this.txtMergePrefix.BindingSource = "Compiler";
			this.txtMergePrefix.BindingSourceMember = "MergeAssemblyPrefix";
			this.txtMergePrefix.DisplayFormat = null;
			this.txtMergePrefix.InputType = Westwind.Windows.TextBoxInputTypes.Text;
			this.txtMergePrefix.Location = new System.Drawing.Point(235, 43);
			this.txtMergePrefix.Name = "txtMergePrefix";
			this.txtMergePrefix.Size = new System.Drawing.Size(173, 21);
			this.txtMergePrefix.TabIndex = 5;
			this.txtMergePrefix.UserFieldName = "Output Assembly";
			// 
			// lblOutputAssembly
			// 
			this.lblOutputAssembly.AutoSize = true;
			this.lblOutputAssembly.Location = new System.Drawing.Point(140, 22);
			this.lblOutputAssembly.Name = "lblOutputAssembly";
			this.lblOutputAssembly.Size = new System.Drawing.Size(93, 13);
			this.lblOutputAssembly.TabIndex = 1;
			this.lblOutputAssembly.Text = "Output Assembly:";
			// 
			// txtOutputAssembly
			// 
			this.txtOutputAssembly.BindingErrorMessage = null;
			this.txtOutputAssembly.BindingSource = "Compiler";
			this.txtOutputAssembly.BindingSourceMember = "MergeOutputAssembly";
			this.txtOutputAssembly.DisplayFormat = null;
			this.txtOutputAssembly.InputType = Westwind.Windows.TextBoxInputTypes.Text;
			this.txtOutputAssembly.Location = new System.Drawing.Point(235, 19);
			this.txtOutputAssembly.Name = "txtOutputAssembly";
			this.txtOutputAssembly.Size = new System.Drawing.Size(173, 21);
			this.txtOutputAssembly.TabIndex = 2;
			this.txtOutputAssembly.UserFieldName = "Output Assembly";
			// 
			// radMergeNone
			// 
			this.radMergeNone.AutoSize = true;
			this.radMergeNone.Location = new System.Drawing.Point(13, 66);
			this.radMergeNone.Name = "radMergeNone";
			this.radMergeNone.Size = new System.Drawing.Size(50, 17);
			this.radMergeNone.TabIndex = 6;
			this.radMergeNone.TabStop = true;
			this.radMergeNone.Text = "None";
			this.radMergeNone.UseVisualStyleBackColor = true;
			this.radMergeNone.Click += new System.EventHandler(this.radMerge_Click);
			// 
			// radMergeDir
			// 
			this.radMergeDir.AutoSize = true;
			this.radMergeDir.Location = new System.Drawing.Point(13, 43);
			this.radMergeDir.Name = "radMergeDir";
			this.radMergeDir.Size = new System.Drawing.Size(110, 17);
			this.radMergeDir.TabIndex = 3;
			this.radMergeDir.TabStop = true;
			this.radMergeDir.Text = "One per directory";
			this.radMergeDir.UseVisualStyleBackColor = true;
			this.radMergeDir.Click += new System.EventHandler(this.radMerge_Click);
			// 
			// radMergeSingle
			// 
			this.radMergeSingle.AutoSize = true;
			this.radMergeSingle.Location = new System.Drawing.Point(13, 20);
			this.radMergeSingle.Name = "radMergeSingle";
			this.radMergeSingle.Size = new System.Drawing.Size(101, 17);
			this.radMergeSingle.TabIndex = 0;
			this.radMergeSingle.TabStop = true;
			this.radMergeSingle.Text = "Single Assembly";
			this.radMergeSingle.UseVisualStyleBackColor = true;
			this.radMergeSingle.Click += new System.EventHandler(this.radMerge_Click);
			// 
			// pictureBox2
			// 
			this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(26, 520);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(87, 30);
			this.pictureBox2.TabIndex = 19;
			this.pictureBox2.TabStop = false;
			// 
			// AspNetCompilerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(597, 596);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.grpCompile);
			this.Controls.Add(this.btnOutputDirectoryPath);
			this.Controls.Add(this.btnWebProjectPath);
			this.Controls.Add(this.imgWestwindLogo);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.wwLine1);
			this.Controls.Add(this.Browser);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtDotNetVersion);
			this.Controls.Add(this.radDirectory);
			this.Controls.Add(this.radVirtual);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtOutputDirectory);
			this.Controls.Add(this.lblProjectDirectory);
			this.Controls.Add(this.txtProjectPath);
			this.Controls.Add(this.Status);
			this.Controls.Add(this.Toolbar);
			this.Controls.Add(this.MainMenu);
			this.Controls.Add(this.imgWave);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.MainMenu;
			this.Name = "AspNetCompilerForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ASP.NET Compiler";
			this.Load += new System.EventHandler(this.AspNetCompilerForm_Load);
			this.MainMenu.ResumeLayout(false);
			this.MainMenu.PerformLayout();
			this.Status.ResumeLayout(false);
			this.Status.PerformLayout();
			this.Toolbar.ResumeLayout(false);
			this.Toolbar.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgWestwindLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgWave)).EndInit();
			this.grpCompile.ResumeLayout(false);
			this.grpCompile.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Used as the caption of every message box and of the input dialog.
        /// </summary>
        public string APP_NAME = "Asp.NET Compiler";

		private System.Windows.Forms.MenuStrip MainMenu;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mnuExit;
		private System.Windows.Forms.StatusStrip Status;
		private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStrip Toolbar;
		private System.Windows.Forms.ToolStripComboBox tbConfiguration;
        private Westwind.Windows.wwTextBox txtProjectPath;
		private System.Windows.Forms.Label lblProjectDirectory;
		private System.Windows.Forms.Label label2;
        private Westwind.Windows.wwTextBox txtOutputDirectory;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.RadioButton radVirtual;
		private System.Windows.Forms.RadioButton radDirectory;
		private Westwind.Windows.wwComboBox txtDotNetVersion;
		private System.Windows.Forms.Label label3;
		
		private System.Windows.Forms.WebBrowser Browser;
		private Westwind.Windows.wwLine wwLine1;
		private ToolTip ToolTip;
		private Button btnWebProjectPath;
		private Button btnOutputDirectoryPath;
		
		private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tbBatchFile;
		private System.Windows.Forms.ToolStripMenuItem tbSaveCompilerOutput;
		private System.Windows.Forms.ToolStripStatusLabel  lblStatusMain;
		private System.Windows.Forms.ToolStripMenuItem  helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tbAbout;
		private System.Windows.Forms.ToolStripMenuItem tbGoWestwind;
		private System.Windows.Forms.ToolStripMenuItem tbGoSupport;
		private System.Windows.Forms.ToolStripMenuItem tbGoProductPage;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem helpToolStripMenuItem1;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripButton tbSaveConfiguration;
		private ToolStripButton tbNewConfiguration;
		private ToolStripButton tbDeleteConfiguration;
		private ToolStripButton tbCompile;
		private ToolStripButton tbOutputDir;
		private ToolStripButton tbFtpClient;
		private PictureBox imgWestwindLogo;
		private PictureBox imgWave;
		private ToolStripMenuItem tbConfigure;
		private ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// Set in AspNetCompilerForm_Load and never left null after that; DeleteConfiguration
        /// refills its list when it becomes empty.
        /// </summary>
        public AspNetCompilerConfigurations Configurations;
        /// <summary>
        /// Replaced by LoadConfiguration and NewConfiguration. The worker thread started by
        /// CompileProjectAsync reads the same object.
        /// </summary>
        public AspNetCompiler Compiler;
        private GroupBox grpCompile;
        private wwCheckBox chkFixedNames;
        private wwCheckBox chkDebug;
        private wwCheckBox chkOverwrite;
        private wwCheckBox chkUpdateable;
        private GroupBox groupBox1;
        private RadioButton radMergeNone;
        private RadioButton radMergeDir;
        private RadioButton radMergeSingle;
        private Label lblOutputAssembly;
        private wwTextBox txtOutputAssembly;
        private Label lblMergePrefix;
        private wwTextBox txtMergePrefix;
        private PictureBox pictureBox2;

		private void AspNetCompilerForm_Load(object sender, System.EventArgs e)
		{
            // *** Copy PNG files out to Application Directory for use by HTML display
            // *** Error and PleaseWait
            InstallImages();

            // *** Allow the window to be on top - forces it to show up ***
            TopMost = true;
            Application.DoEvents();
            TopMost = false;

            // The size the form opens with becomes its minimum, so the designed layout cannot be
            // squeezed smaller.
            this.MinimumSize = new Size(this.Width, this.Height);

            // *** Load the Configurations
            Configurations = AspNetCompilerConfigurations.Load();
            // A null result from Load falls back to a fresh set of configurations, so the code
            // below always has an object to index.
            if (Configurations == null)
            {
                Configurations = new AspNetCompilerConfigurations();
            }

            // Index 0 must exist, both for stored and for fresh configurations;
            // DeleteConfiguration keeps at least one entry for this reason.
            Compiler = Configurations.AspNetCompilers[0];

            // The first returned version becomes the combo box default, so the array needs at
            // least one element.
            string[] Versions = Compiler.DotNetVersions();
            foreach (string Version in Versions)
            {
                txtDotNetVersion.Items.Add(Version);
            }
            txtDotNetVersion.Text = Versions[0];

            // Setting the selected item can raise SelectedIndexChanged, which loads through
            // tbConfiguration_SelectedIndexChanged; the explicit call below loads by name either
            // way.
            ShowConfigurations(Configurations.LastConfiguration);

            LoadConfiguration(Configurations.LastConfiguration);

            BindForm();

            // FTP launching needs a shell command; an empty one leaves the button disabled until
            // the Options dialog supplies one.
            if (Configurations.FtpClientShell == null ||
                Configurations.FtpClientShell == "")
                tbFtpClient.Enabled = false;

            // Without the merge tool none of the merge modes can be chosen, so all three radio
            // buttons are disabled.
            if (!Compiler.IsAspMergeInstalled)
            {
                radMergeDir.Enabled = false;
                radMergeNone.Enabled = false;
                radMergeSingle.Enabled = false;
            }
        }

        /// <summary>
        /// Clears all three radio buttons and disables both merge text fields, then checks and
        /// enables only what the given mode uses. SingleAssembly enables the output assembly name,
        /// OneAssemblyPerDirectory enables the prefix, and None enables neither. Any other value
        /// leaves everything cleared.
        /// </summary>
        private void SetMergeSetting(MergeModes MergeMode)
        {
            radMergeDir.Checked = false;
            radMergeNone.Checked = false;
            radMergeSingle.Checked = false;
            txtOutputAssembly.Enabled = false;
            lblOutputAssembly.Enabled = false;
            txtMergePrefix.Enabled = false;
            lblMergePrefix.Enabled = false;
            
            switch(MergeMode)
            {
                case MergeModes.None:
                    radMergeNone.Checked = true;
                    break;
                case MergeModes.SingleAssembly:
                    radMergeSingle.Checked = true;
                    lblOutputAssembly.Enabled = true;
                    txtOutputAssembly.Enabled = true;
                    break;
                case MergeModes.OneAssemblyPerDirectory:
                    radMergeDir.Checked = true;
                    txtMergePrefix.Enabled = true;
                    lblMergePrefix.Enabled = true;
                    break;
            }
        }


        /// <summary>
        /// Single assembly wins over per directory; when neither is checked, including when no
        /// button is checked at all, the result is None.
        /// </summary>
        private MergeModes GetMergeSetting()
        {
            if (radMergeSingle.Checked)
                return MergeModes.SingleAssembly;

            if (radMergeDir.Checked)
                return MergeModes.OneAssemblyPerDirectory;
            
            return MergeModes.None;
        }


        /// <summary>
        /// Writes the three embedded images into the working directory, where ShowInBrowser writes
        /// its page, so the relative img sources in that page resolve. Each image is written only
        /// when no file of that name exists yet.
        /// </summary>
        private void InstallImages()
        {
            if (!File.Exists("warning.gif"))
            {
                Bitmap bmp = AspNetCompilation.Properties.Resources.Warning_image;
                bmp.Save("Warning.gif");
            }
            if (!File.Exists("error.gif"))
            {
                Bitmap bmp = AspNetCompilation.Properties.Resources.Error_image;
                bmp.Save("Error.gif");
            }
            if (!File.Exists("PleaseWait.gif"))
            {
                Bitmap bmp = AspNetCompilation.Properties.Resources.PleaseWait_image;
                bmp.Save("PleaseWait.gif");
            }
        }

        /// <summary>
        /// BindData fills the controls that carry binding settings. The path-type and merge radio
        /// buttons have none, so their state is set from Compiler here.
        /// </summary>
        private void BindForm()
        {
            BindData();

            if (Compiler.PathType == CompilerInputPathTypes.VirtualPath)
                radVirtual.Checked = true;
            else 
                radDirectory.Checked = true;

            SetMergeSetting(Compiler.MergeMode);
        }


         /// <summary>
         /// Reverse of BindForm. The radio buttons are copied into Compiler by hand, and the rest
         /// is left to base.UnbindData. FixExitFocus runs first so a value still being typed is
         /// committed.
         /// </summary>
         public override BindingErrors UnbindData() {
            this.FixExitFocus();

            // Directory wins only when its button is checked; any other state is stored as
            // VirtualPath.
            if (radDirectory.Checked)
                Compiler.PathType = CompilerInputPathTypes.Directory;
            else
                Compiler.PathType = CompilerInputPathTypes.VirtualPath;

            Compiler.MergeMode = GetMergeSetting();

            return base.UnbindData();
        }


        /// <summary>
        /// Shared Click handler for the toolbar buttons and most menu items; it picks the action by
        /// comparing sender. Any sender not matched below gets the not-implemented message.
        /// </summary>
        private void ToolbarButton_click(object sender, System.EventArgs e)
        {
            this.FixExitFocus();
            
            if (sender == tbSaveConfiguration || sender == mnuSave)
                this.SaveConfiguration(null);
            else if (sender == tbNewConfiguration)
                this.NewConfiguration();
            else if (sender == tbCompile)
                CompileProjectAsync();
            else if (sender == tbDeleteConfiguration)
                this.DeleteConfiguration(null);
            else if (sender == tbFtpClient)
                ExecuteFtpClient();
            else if (sender == this.tbConfigure)
            {
                // The dialog edits Configurations directly. Afterwards the FTP button is only ever
                // enabled here, never disabled.
                ConfigurationForm Form = new ConfigurationForm(Configurations);
                Form.ShowDialog(this);

                if (Configurations.FtpClientShell != null && Configurations.FtpClientShell != "")
                    tbFtpClient.Enabled = true;
            }
            else if (sender == tbSaveCompilerOutput)
            {
                // An empty LastCompilerResult stands for an entry that has not been compiled, so
                // there is nothing to write.
                if (Compiler.LastCompilerResult == "")
                {
                    MessageBox.Show("This configuration hasn't been compiled yet.",APP_NAME, 
                                    MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                    return;
                }
                SaveFileDialog SaveFile = new SaveFileDialog();
                SaveFile.Filter = "Html Files (*.htm,*.html)|*.htm|All files (*.*)|*.*";
                SaveFile.DefaultExt = "htm";
                // With the overwrite prompt off, WriteAllText replaces an existing file of the
                // chosen name without asking.
                SaveFile.OverwritePrompt = false;
                SaveFile.RestoreDirectory = true;
                SaveFile.Title = "Save Compiler Results";
                SaveFile.CheckPathExists = true;
                if (SaveFile.ShowDialog() == DialogResult.Cancel)
                    return;
                
                File.WriteAllText(SaveFile.FileName, this.Compiler.ParseErrorsToHtml());

                StatusMessage("Compiler results written to " + SaveFile.FileName, 8 );
            }
            else if (sender == tbBatchFile)
            {
                SaveFileDialog SaveFile = new SaveFileDialog();
                SaveFile.Filter = "Batch files (*.bat)|*.bat|All files (*.*)|*.*";
                SaveFile.DefaultExt = "bat";
                SaveFile.OverwritePrompt = false;
                SaveFile.RestoreDirectory = true;
                SaveFile.Title = "Write command line to batch file";
                SaveFile.CheckPathExists = true;
                if (SaveFile.ShowDialog() == DialogResult.Cancel)
                    return;                                

                // The command line of the last compile is preferred; when none has run, one is
                // built from the entry's current settings.
                string CommandLine = Compiler.LastCompilerCommandLine;
                if (CommandLine == "")
                    CommandLine = Compiler.GetAspNetCompilerCommandLine();

                File.WriteAllText(SaveFile.FileName, CommandLine);
                // The written batch file is handed to GoUrl with an EDIT action so it opens for
                // editing.
                Westwind.Tools.wwUtils.GoUrl(SaveFile.FileName,"EDIT",null);
            }
            else if (sender == tbOutputDir)
            {
                // Directory.Exists is false for an empty box as well, so both cases reach the
                // status message.
                if (Directory.Exists(this.txtOutputDirectory.Text))
                    Westwind.Tools.wwUtils.GoUrl(this.txtOutputDirectory.Text);
                else
                    StatusMessage("Output directory is empty or doesn't exist.");
            }
            else if (sender == tbGoWestwind)
                Westwind.Tools.wwUtils.GoUrl("http://www.vendor.example");
            else if (sender == tbGoProductPage)
                Westwind.Tools.wwUtils.GoUrl("http://www.vendor.example/tools/AspNetCompiler.asp");
            else if (sender == tbGoSupport)
                Westwind.Tools.wwUtils.GoUrl("http://www.vendor.example/forums/default.asp?forum=Sample Vendor Web Tools For .NET");
            else if (sender == tbAbout)
            {
                // Constructed with false and shown modeless, so the main form stays usable while
                // it is open.
                Splash Splash = new Splash(false);
                Splash.Show();
            }
            else
                MessageBox.Show("This feature is not implemented yet.",APP_NAME,
                                 MessageBoxButtons.OK,MessageBoxIcon.Exclamation);

        }

        /// <summary>
        /// Rebuilds the combo list from entry names in stored order. A null argument leaves the
        /// selection alone. The loop variable Compiler is local and hides the field of that name.
        /// </summary>
        private void ShowConfigurations(string SelectedConfiguration)
        {
            // *** Load the List of Projects
            this.tbConfiguration.Items.Clear();
            foreach(AspNetCompiler Compiler in Configurations.AspNetCompilers)
            {
                this.tbConfiguration.Items.Add(Compiler.Name);
            }

            if (SelectedConfiguration != null)
                tbConfiguration.SelectedItem = SelectedConfiguration;
        }
        /// <summary>
        /// UnbindData runs first because the worker thread reads Compiler and must see the values
        /// now in the form. DoEvents lets the wait page, cursor and status paint before the thread
        /// starts.
        /// </summary>
        private void CompileProjectAsync()
        {
            this.UnbindData();

            ShowInBrowser("<p><br><center><img src='pleasewait.gif'><p><b>Compiling project...</center></b>",true);
            this.Cursor = Cursors.WaitCursor;
            StatusMessage("Compiling Project...");
            Application.DoEvents();

            // *** No second compile and no other entry until this one is done
            tbCompile.Enabled = tbConfiguration.Enabled = tbNewConfiguration.Enabled = tbDeleteConfiguration.Enabled = false;

            // CompileProject runs off the UI thread so the form keeps repainting; RunCompiler
            // hands control back when it finishes.
            Thread Runner = new Thread(new ThreadStart(this.RunCompiler));
            Runner.Start();
        }


        private void RunCompiler()
        {
            Compiler.CompileProject();

            // Invoke runs PostCompileMessages on the UI thread and blocks this thread until it
            // returns. Windows Forms controls may only be touched from the thread that created
            // them.
            this.Invoke(new ThreadStart(PostCompileMessages));
        }

        private void PostCompileMessages()
        {
            StatusMessage("Compilation complete",7);
            this.Cursor = Cursors.Default;
            // Re-enables exactly the four controls CompileProjectAsync disabled, before the
            // success check, so a failed compile also frees them.
            tbCompile.Enabled = tbConfiguration.Enabled = tbNewConfiguration.Enabled = tbDeleteConfiguration.Enabled = true;
    
            // A failed run shows only the error message and leaves the please-wait page in the
            // browser.
            if (!Compiler.LastCompilerSuccess)
            {
                MessageBox.Show("Compiler Execution failed:\r\n" + Compiler.ErrorMessage) ;
                return;
            }

            string Html = Compiler.ParseErrorsToHtml();
            ShowInBrowser(Html,false);
        }

        
        /// <summary>
        /// Writes the markup to __preview.htm in the working directory and navigates to that file.
        /// With AddHtmlHeader true, a fragment such as "&lt;b&gt;x&lt;/b&gt;" is wrapped in a page
        /// with a Tahoma 8pt body style; full pages from ParseErrorsToHtml pass through unchanged.
        /// </summary>
        private void ShowInBrowser(string Html,bool AddHtmlHeader)
        {
            if (AddHtmlHeader)
              Html = "\r\n<html><head><style>\r\nbody { font-size: 8pt; font-family: Tahoma; }\r\n</style>\r\n</head>\r\n<body style='margin-top:0px;margin-left:0px;'>\r\n" +
                    Html + "</body></html>";

            File.WriteAllText("__preview.htm",Html);

            Browser.Navigate(System.IO.Directory.GetCurrentDirectory() + "\\__preview.htm");
        }


        /// <summary>
        /// A null name falls back to the combo text. Whatever is typed there becomes the current
        /// entry's name, so editing the text and saving renames the entry. LoadConfiguration then
        /// rebinds the form and resets the browser page.
        /// </summary>
        private void SaveConfiguration(string SelectedConfiguration)
        {
            this.UnbindData();

            if ( SelectedConfiguration == null )
                SelectedConfiguration = tbConfiguration.Text;

            Compiler.Name = SelectedConfiguration;
            Configurations.LastConfiguration = SelectedConfiguration;
            Configurations.Save();

            this.LoadConfiguration(SelectedConfiguration);

            StatusMessage("Compiler Settings saved...",5);
        }

        private void NewConfiguration()
        {
            // The current entry's edits go back into its object first, so the Save below stores
            // them along with the new entry.
            this.UnbindData();

            Westwind.Windows.Dialogs.InputForm Input = new Westwind.Windows.Dialogs.InputForm();
            Input.Text = APP_NAME;
            Input.InitialValue = "New Compiler Configuration";

            // Cancelling returns before any entry is created or saved.
            if (Input.ShowDialog() == DialogResult.Cancel)
                return;
        
        
            Compiler = Configurations.New();
            
            Compiler.Name = Input.Result as string;
            this.Configurations.Add(Compiler);
            this.Configurations.Save();

            // Selecting the new name through the combo box is what loads and binds the new entry.
            this.ShowConfigurations(Compiler.Name);
        }

        /// <summary>
        /// Adds the current entry under a new name, then puts back the old name on the current
        /// object. An unchanged name returns at once.
        /// </summary>
        private void SaveAsConfiguration(string SelectedConfiguration)
        {
            this.UnbindData();

            if ( SelectedConfiguration == null )
                SelectedConfiguration = this.tbConfiguration.Text;

            if (SelectedConfiguration == Compiler.Name)
                return;

            // *** Save old key value in case Add fails
            string OldConfig = Compiler.Name;

            Compiler.Name = SelectedConfiguration;
            Configurations.Add(Compiler);

            // *** Restore Old Key
            Compiler.Name = OldConfig;

            Configurations.Save();
            Configurations.LastConfiguration = SelectedConfiguration;

            this.LoadConfiguration(SelectedConfiguration);
            this.ShowConfigurations(SelectedConfiguration);

            StatusMessage("New compiler settings entry saved.",5);
        }

        /// <summary>
        /// A null name falls back to the combo text. An unknown name shows a message and keeps the
        /// current Compiler and form contents. On success the name becomes LastConfiguration in
        /// memory only; it is written on the next Save.
        /// </summary>
        private void LoadConfiguration(string SelectedConfiguration)
        {            
            if ( SelectedConfiguration == null )
                    SelectedConfiguration = tbConfiguration.Text;

            AspNetCompiler Comp = Configurations.Load(SelectedConfiguration);

            if (Comp == null)
            {
                MessageBox.Show("Invalid Configuration Name",APP_NAME,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                return;
            }

            Configurations.LastConfiguration = SelectedConfiguration; 

            Compiler = Comp;
            // Every load resets the result pane, even for an entry compiled earlier in this
            // session.
            ShowInBrowser("<p><br><center><img src='warning.gif'> &nbsp;This site has not been compiled yet.</center>",true);

            this.BindForm();        
        }


        /// <summary>
        /// A failed Remove shows a message and changes nothing.
        /// </summary>
        private void DeleteConfiguration(string SelectedConfiguration)
        {
            if (SelectedConfiguration == null)
                SelectedConfiguration = tbConfiguration.Text;

            if (!Configurations.Remove(SelectedConfiguration))
            {
                MessageBox.Show("Unable to remove this Configuration",APP_NAME,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                return;
            }

            // After a delete the first remaining entry becomes current. When no entries remain, a
            // new default entry takes their place as on a first start, which needs one.
            if (Configurations.AspNetCompilers.Length == 0)
                Configurations.AspNetCompilers = new AspNetCompilerConfigurations().AspNetCompilers;

            Configurations.LastConfiguration = this.Configurations.AspNetCompilers[0].Name;
            tbConfiguration.Text = Configurations.LastConfiguration;
            
            Configurations.Save();

            // The list is rebuilt with no selection passed; the combo text was already set to the
            // new current name above.
            ShowConfigurations(null);
        }

        /// <summary>
        /// Fires for programmatic selection changes too, such as ShowConfigurations setting
        /// SelectedItem, and loads by the combo text.
        /// </summary>
        private void tbConfiguration_SelectedIndexChanged(object sender, System.EventArgs e) {            
            LoadConfiguration(null);        
        }



        #region Status Handling code
        /// <summary>
        /// Null restores the idle text. DoEvents repaints the label at once, even in the middle of
        /// UI-thread work such as the start of a compile.
        /// </summary>
        public override void OnStatusMessage(string Message)
        {
            if (Message == null)
                lblStatusMain.Text = "Ready";            
            else
                lblStatusMain.Text = Message;

            Application.DoEvents();
        }



        /// <summary>
        /// Called before form data is read, since toolbar and menu clicks can leave focus in the
        /// field being edited. Moving focus to a label and back with DoEvents in between lets that
        /// field's exit handling run. It does nothing when no control is active.
        /// </summary>
        private void FixExitFocus() 
        {
            if (this.ActiveControl != null)
            {			            
                // *** Make sure exit events trigger
                Control cntrl = this.ActiveControl;
                    this.lblProjectDirectory.Focus();
                    Application.DoEvents();
                    cntrl.Focus();
                
            }
        }



        #endregion

        #region FTP Client


        /// <summary>
        /// Splits the configured shell command into executable and arguments and starts it without
        /// the shell. A quoted command such as "\"a b.exe\" x" finds the closing quote at index 8
        /// and gets the arguments "x". An unquoted "ftp.exe -n host" splits at the first space into
        /// "ftp.exe" and "-n host".
        /// </summary>
        public void ExecuteFtpClient()
		{
			string Command = Configurations.FtpClientShell; 

			string Executable = "";
			string Arguments = "";

			if (Command.StartsWith("\"")) 
			{
				Executable = Westwind.Tools.wwUtils.ExtractString(Command,"\"","\"");
				// The search starts at index 2, past the opening quote and the first character of
				// the path.
				int lnAt = Command.IndexOf('"',2);

				// A closing quote as the last character leaves the arguments empty.
				if (lnAt > - 1 && lnAt < Command.Length - 1) 
					Arguments = Command.Substring(lnAt + 1).Trim();
			}
			else 
			{
				int lnAt = Command.IndexOf(' ');
				if (lnAt < 0) 
					Executable = Command;
				else 
				{
					Executable  = Command.Substring(0,lnAt);

					// A trailing space alone, as in "ftp.exe ", yields no arguments.
					if (lnAt < Command.Length - 1)
						Arguments = Command.Substring(lnAt+1).Trim();
				}
			}

			Process Run = new Process();

			try 
			{
                Run.StartInfo.FileName = Executable;
                Run.StartInfo.Arguments = Arguments;
                // With shell execution off, FileName must name an executable, not a document or
                // URL.
                Run.StartInfo.UseShellExecute = false;
                Run.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                Run.Start();            
			}
			catch (System.ComponentModel.Win32Exception ex) 
			{
				MessageBox.Show(ex.Message);
			}
			catch (Exception ex) 
			{
				MessageBox.Show(ex.Message);
			}
			finally 
			{
				// Disposing only releases the Process object's handle; a started program keeps
				// running.
				Run.Dispose();
			}

		}
		#endregion

        private void imgWestwindLogo_Click(object sender, EventArgs e)
        {
            Westwind.Tools.wwUtils.GoUrl("http://www.vendor.example/");
        }

        private void btnWebProjectPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog Dialog = new FolderBrowserDialog();

            Dialog.Description = "Pick Web Project Folder";

            // The working directory is captured so it can be put back after the dialog; the
            // preview page and status images are read from it by relative name.
            string Path = System.IO.Directory.GetCurrentDirectory();
            Dialog.SelectedPath = Path;
            Dialog.ShowNewFolderButton = true;

            if (Dialog.ShowDialog() == DialogResult.Cancel)
                return;

            System.IO.Directory.SetCurrentDirectory(Path);

            this.txtProjectPath.Text = Dialog.SelectedPath;
        }

        private void btnOutputDirectoryPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog Dialog = new FolderBrowserDialog();

            Dialog.Description = "Pick Output Folder";

            string Path = System.IO.Directory.GetCurrentDirectory();
            Dialog.SelectedPath = Path;
            Dialog.ShowNewFolderButton = true;

            if (Dialog.ShowDialog() == DialogResult.Cancel)
                return;

            // Puts back the working directory captured before the dialog, as in
            // btnWebProjectPath_Click.
            System.IO.Directory.SetCurrentDirectory(Path);

            this.txtOutputDirectory.Text = Dialog.SelectedPath;
        }

        /// <summary>
        /// The folder picker returns file-system paths, so browsing is offered only when the
        /// project path is a directory rather than a virtual path.
        /// </summary>
        private void radVirtual_CheckedChanged(object sender, EventArgs e)
        {
            this.btnWebProjectPath.Enabled = !this.radVirtual.Checked;
        }

        /// <summary>
        /// The hand cursor is set on the whole form, so MouseLeave has to set it back.
        /// </summary>
        private void imgWestwindLogo_MouseHover(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void imgWestwindLogo_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            // Application.Exit closes every open form and ends the message loop.
            Application.Exit();
        }

        /// <summary>
        /// The buttons share one group box and uncheck each other. This handler also enables the
        /// text field that belongs to the clicked mode.
        /// </summary>
        private void radMerge_Click(object sender, EventArgs e)
        {
            if (sender == radMergeSingle)
                SetMergeSetting(MergeModes.SingleAssembly);
            else if (sender == radMergeNone)
                SetMergeSetting(MergeModes.None);
            else if (sender == radMergeDir)
                SetMergeSetting(MergeModes.OneAssemblyPerDirectory);  
        }

		

		
	}

}
