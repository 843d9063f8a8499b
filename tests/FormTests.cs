/*
 * Drives the real AspNetCompilerForm and ConfigurationForm through the Host helpers, finds
 * controls by their names, and checks what the window shows and what it writes to disk. The tests
 * cover first start, version and merge-tool detection, and switching, saving and deleting entries.
 * They also cover a full compile with merge, the FTP client, output-folder, help and About
 * buttons, control enabling, the timed status line, Exit and Options. Several actions finish after
 * the call returns, so those tests poll with Host.WaitFor.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Westwind.Windows;
using Xunit;

namespace AspNetCompilation.Tests
{
	/// <summary>
	/// The jobs of the main window, run through the real AspNetCompilerForm.
	/// </summary>
	public class FormTests
	{
		[Fact]
		public void FirstStartShowsOneDefaultEntryAndTheInstalledVersions()
		{
			using (AspNetCompilerForm Form = Host.Start(null))
			{
				// A first start without settings shows the constructor's single Default entry.
				Assert.Equal(new object[] { "Default" }, Host.Get<ToolStripComboBox>(Form, "tbConfiguration").Items.Cast<object>());
				Assert.Equal(new object[] { "v4.0.30319" }, Host.Get<wwComboBox>(Form, "txtDotNetVersion").Items.Cast<object>());
				// The version box lists each folder holding aspnet_compiler.exe and selects the
				// newest, as New does.
				Assert.Equal("v4.0.30319", Host.Get<wwComboBox>(Form, "txtDotNetVersion").Text);
				Assert.True(Host.Get<RadioButton>(Form, "radDirectory").Checked);
				Assert.True(Host.Get<RadioButton>(Form, "radMergeSingle").Enabled);
				// FtpClientShell starts as an empty string, so the FTP button stays disabled until
				// a command is set.
				Assert.False(Host.Get<ToolStripButton>(Form, "tbFtpClient").Enabled);
				Assert.Equal("Ready", Host.Get<ToolStripStatusLabel>(Form, "lblStatusMain").Text);
			}
		}

		[Fact]
		public void MergeRadiosAreDisabledWithoutTheMergeTool()
		{
			Host.Reset();
			// Arguments come in path and content pairs. Only v2.0.50727 holds aspnet_compiler.exe,
			// so v1.1.4322 is left out, and neither folder holds aspnet_merge.exe.
			string Windir = Host.MakeFolder("windir", "Microsoft.NET/Framework/v2.0.50727/aspnet_compiler.exe", "",
											"Microsoft.NET/Framework/v1.1.4322/readme.txt", "");
			// GetFrameworkPath reads WINDIR on every call, so the form built next sees this
			// folder.
			Environment.SetEnvironmentVariable("WINDIR", Windir);

			AspNetCompilerForm Form = new AspNetCompilerForm();
			using (Form)
			{
				Form.Show();
				Assert.Equal(new object[] { "v2.0.50727" }, Host.Get<wwComboBox>(Form, "txtDotNetVersion").Items.Cast<object>());
				// Without aspnet_merge.exe the None and SingleAssembly radios are disabled too.
				Assert.False(Host.Get<RadioButton>(Form, "radMergeNone").Enabled);
				Assert.False(Host.Get<RadioButton>(Form, "radMergeSingle").Enabled);
			}
		}

		[Fact]
		public void StartLoadsTheLastUsedEntryAndTheComboSwitchesEntries()
		{
			AspNetCompilerConfigurations Saved = new AspNetCompilerConfigurations();
			Saved.AspNetCompilers[0] = Host.Entry("Virtual site", "/WebStore");
			Saved.AspNetCompilers[0].PathType = CompilerInputPathTypes.VirtualPath;
			Saved.AspNetCompilers[0].Updateable = true;
			Saved.Add(Host.Entry("Folder site", "/srv/site"));
			Saved.AspNetCompilers[1].DebugMode = true;
			Saved.AspNetCompilers[1].MergeMode = MergeModes.OneAssemblyPerDirectory;
			Saved.AspNetCompilers[1].MergeAssemblyPrefix = "Site";
			// The second entry is the last used one, so the form must open on it rather than on
			// the first.
			Saved.LastConfiguration = "Folder site";

			using (AspNetCompilerForm Form = Host.Start(Saved))
			{
				Assert.Equal("/srv/site", Host.Get<wwTextBox>(Form, "txtProjectPath").Text);
				Assert.True(Host.Get<wwCheckBox>(Form, "chkDebug").Checked);
				Assert.True(Host.Get<RadioButton>(Form, "radMergeDir").Checked);
				Assert.Equal("Site", Host.Get<wwTextBox>(Form, "txtMergePrefix").Text);

				// Selecting another entry in the combo makes it Form.Compiler and refills every
				// field from it.
				Host.Get<ToolStripComboBox>(Form, "tbConfiguration").SelectedIndex = 0;

				Assert.Equal("Virtual site", Form.Compiler.Name);
				Assert.Equal("/WebStore", Host.Get<wwTextBox>(Form, "txtProjectPath").Text);
				Assert.True(Host.Get<RadioButton>(Form, "radVirtual").Checked);
				Assert.True(Host.Get<wwCheckBox>(Form, "chkUpdateable").Checked);
				// Fields the first entry never set show their defaults: DebugMode false and
				// MergeMode None.
				Assert.False(Host.Get<wwCheckBox>(Form, "chkDebug").Checked);
				Assert.True(Host.Get<RadioButton>(Form, "radMergeNone").Checked);
			}
		}

		[Fact]
		public void SaveKeepsTheFieldsAndTheTypedNameAcrossARestart()
		{
			using (AspNetCompilerForm Form = Host.Start(null))
			{
				Host.Get<wwTextBox>(Form, "txtProjectPath").Text = "/WebStore";
				Host.Get<RadioButton>(Form, "radVirtual").Checked = true;
				Host.Get<wwCheckBox>(Form, "chkOverwrite").Checked = true;
				Host.Get<RadioButton>(Form, "radMergeSingle").PerformClick();
				Host.Get<wwTextBox>(Form, "txtOutputAssembly").Text = "Store";
				// Text typed into the combo becomes the entry's name on Save and the stored
				// LastConfiguration.
				Host.Get<ToolStripComboBox>(Form, "tbConfiguration").Text = "Store";

				Host.Click(Form, "mnuSave");
				Assert.Equal("Compiler Settings saved...", Host.Get<ToolStripStatusLabel>(Form, "lblStatusMain").Text);
				Assert.Equal("Store", AspNetCompilerConfigurations.Load().LastConfiguration);
			}

			// A second form built from scratch can only show these values by reading the file that
			// mnuSave wrote.
			AspNetCompilerForm Restarted = new AspNetCompilerForm();
			using (Restarted)
			{
				Restarted.Show();
				Assert.Equal("Store", Restarted.Compiler.Name);
				Assert.Equal("/WebStore", Host.Get<wwTextBox>(Restarted, "txtProjectPath").Text);
				Assert.True(Host.Get<RadioButton>(Restarted, "radVirtual").Checked);
				Assert.True(Host.Get<wwCheckBox>(Restarted, "chkOverwrite").Checked);
				Assert.True(Host.Get<RadioButton>(Restarted, "radMergeSingle").Checked);
				Assert.Equal("Store", Host.Get<wwTextBox>(Restarted, "txtOutputAssembly").Text);
			}
		}

		[Fact]
		public void DeleteRemovesTheNamedEntryAndSelectsTheFirstThatRemains()
		{
			AspNetCompilerConfigurations Saved = new AspNetCompilerConfigurations();
			Saved.Add(Host.Entry("Second", "/srv/second"));
			Saved.LastConfiguration = "Second";

			using (AspNetCompilerForm Form = Host.Start(Saved))
			{
				// Delete removes the current entry, Second, selects the first remaining one and
				// saves right away, as the file read below shows.
				Host.Click(Form, "tbDeleteConfiguration");

				Assert.Equal("Default", Form.Compiler.Name);
				Assert.Equal(new object[] { "Default" }, Host.Get<ToolStripComboBox>(Form, "tbConfiguration").Items.Cast<object>());
				Assert.Equal(new[] { "Default" }, AspNetCompilerConfigurations.Load().AspNetCompilers.Select(Stored => Stored.Name));

				// The last entry gives way to a new default one, as the next start needs an entry.
				Host.Click(Form, "tbDeleteConfiguration");
				// After the last entry is deleted, the form's current compiler is the one fresh
				// entry in the array.
				Assert.Same(Form.Configurations.AspNetCompilers.Single(), Form.Compiler);
				Assert.Equal(new[] { "Default" }, AspNetCompilerConfigurations.Load().AspNetCompilers.Select(Stored => Stored.Name));
			}
		}

		[Fact]
		public void CompileShowsTheResultPageAndRunsTheMerge()
		{
			// A site with two pages, one of them in a subfolder, and a code-behind source file.
			string Site = Host.MakeFolder("site", "Default.aspx", "<%@ Page %>", "Default.aspx.cs", "class Page {}",
										  "Admin/Users.aspx", "<%@ Page %>");
			string Target = Path.Combine(Host.WorkFolder, "compiled");

			using (AspNetCompilerForm Form = Host.Start(null))
			{
				Host.Get<wwTextBox>(Form, "txtProjectPath").Text = Site;
				Host.Get<wwTextBox>(Form, "txtOutputDirectory").Text = Target;
				Host.Get<wwCheckBox>(Form, "chkOverwrite").Checked = true;
				Host.Get<RadioButton>(Form, "radMergeSingle").PerformClick();
				Host.Get<wwTextBox>(Form, "txtOutputAssembly").Text = "Site";

				Host.Click(Form, "tbCompile");
				// The wait page is shown right after the click and the result only later, so the
				// status text is polled for the end of the run.
				Assert.Contains("pleasewait.gif", File.ReadAllText("__preview.htm"));

				Assert.True(Host.WaitFor(() => Host.Get<ToolStripStatusLabel>(Form, "lblStatusMain").Text == "Compilation complete"));
				string Page = File.ReadAllText("__preview.htm");
				// Merge output in the page shows that the merge ran after a successful compile.
				Assert.Contains("Merged the site&#39;s assemblies into Site.dll", Page);
				Assert.Contains("Compilation succeeded.", Page);
				Assert.True(File.Exists(Path.Combine(Target, "Admin/Users.aspx")));
				// The compiled target gets the pages but not the code-behind source.
				Assert.False(File.Exists(Path.Combine(Target, "Default.aspx.cs")));
				// Both tool lines were recorded, matching the two-line command shown to the user.
				Assert.Equal(Form.Compiler.GetAspNetCompilerCommandLine(), Form.Compiler.LastCompilerCommandLine);
			}
		}

		[Fact]
		public void FtpClientStartsTheQuotedOrPlainCommandWithItsArguments()
		{
			string Log = Path.Combine(Host.WorkFolder, "ftp.log");
			// Each script appends its argument count and arguments to the log, e.g. 2:-s host; the
			// first script's path holds a space.
			string Client = Host.WriteScript(Path.Combine(Host.WorkFolder, "ftp client"), "echo \"$#:$*\" >> '" + Log + "'");
			string PlainClient = Host.WriteScript(Path.Combine(Host.WorkFolder, "ftpclient"), "echo \"$#:$*\" >> '" + Log + "'");
			File.Delete(Log);

			using (AspNetCompilerForm Form = Host.Start(null))
			{
				// When the command is quoted, the text inside the quotes is the program and the
				// rest, -s host, is its two arguments.
				Form.Configurations.FtpClientShell = "\"" + Client + "\" -s host";
				Form.ExecuteFtpClient();
				Assert.True(Host.WaitFor(() => File.Exists(Log)));

				// When the command is unquoted, the first word is the program and host is its only
				// argument.
				Form.Configurations.FtpClientShell = PlainClient + " host";
				Form.ExecuteFtpClient();
				Assert.True(Host.WaitFor(() => File.ReadAllLines(Log).Length == 2));
			}
			Assert.Equal(new[] { "2:-s host", "1:host" }, File.ReadAllLines(Log));
		}

		[Fact]
		public void OutputFolderOpensTheFolderOrSaysItIsMissing()
		{
			using (AspNetCompilerForm Form = Host.Start(null))
			{
				Host.Get<wwTextBox>(Form, "txtOutputDirectory").Text = Path.Combine(Host.WorkFolder, "missing");
				Host.Click(Form, "tbOutputDir");
				// A missing folder only sets the status text; no shell log appears, so nothing was
				// opened.
				Assert.Equal("Output directory is empty or doesn't exist.", Host.Get<ToolStripStatusLabel>(Form, "lblStatusMain").Text);
				Assert.False(File.Exists(Host.ShellLog));

				Host.Get<wwTextBox>(Form, "txtOutputDirectory").Text = Host.WorkFolder;
				Host.Click(Form, "tbOutputDir");
				Assert.True(Host.WaitFor(() => File.Exists(Host.ShellLog)));
				Assert.Equal(Host.WorkFolder, File.ReadAllText(Host.ShellLog).Trim());
			}
		}

		[Fact]
		public void HelpLinksGoToTheShellAndAboutOpensTheAboutWindow()
		{
			using (AspNetCompilerForm Form = Host.Start(null))
			{
				Host.Click(Form, "tbGoProductPage");
				Assert.True(Host.WaitFor(() => File.Exists(Host.ShellLog)));
				// The product page button hands its address to the shell.
				Assert.Equal("http://www.vendor.example/tools/AspNetCompiler.asp", File.ReadAllText(Host.ShellLog).Trim());

				Host.Click(Form, "tbAbout");
				// About opens without blocking: the click returns while the window is visible, and
				// closing it leaves no Splash open.
				Splash About = Application.OpenForms.OfType<Splash>().Single();
				Assert.True(About.Visible);
				About.Close();
				Assert.Empty(Application.OpenForms.OfType<Splash>());
			}
		}

		[Fact]
		public void ProjectFolderButtonIsEnabledOnlyForADirectory()
		{
			using (AspNetCompilerForm Form = Host.Start(null))
			{
				Assert.True(Host.Get<Button>(Form, "btnWebProjectPath").Enabled);

				Host.Get<RadioButton>(Form, "radVirtual").Checked = true;
				// The browse button is enabled only while the Directory radio is checked.
				Assert.False(Host.Get<Button>(Form, "btnWebProjectPath").Enabled);

				Host.Get<RadioButton>(Form, "radDirectory").Checked = true;
				Assert.True(Host.Get<Button>(Form, "btnWebProjectPath").Enabled);
			}
		}

		[Fact]
		public void MergeRadiosEnableTheirField()
		{
			using (AspNetCompilerForm Form = Host.Start(null))
			{
				Host.Get<RadioButton>(Form, "radMergeSingle").PerformClick();
				// Each merge radio enables only its own field, and None disables both.
				Assert.True(Host.Get<wwTextBox>(Form, "txtOutputAssembly").Enabled);
				Assert.False(Host.Get<wwTextBox>(Form, "txtMergePrefix").Enabled);

				Host.Get<RadioButton>(Form, "radMergeDir").PerformClick();
				Assert.False(Host.Get<wwTextBox>(Form, "txtOutputAssembly").Enabled);
				Assert.True(Host.Get<wwTextBox>(Form, "txtMergePrefix").Enabled);

				Host.Get<RadioButton>(Form, "radMergeNone").PerformClick();
				Assert.False(Host.Get<wwTextBox>(Form, "txtOutputAssembly").Enabled);
				Assert.False(Host.Get<wwTextBox>(Form, "txtMergePrefix").Enabled);
			}
		}

		[Fact]
		public void TimedStatusMessageGoesBackToReady()
		{
			using (AspNetCompilerForm Form = Host.Start(null))
			{
				// After one second the timer sends a null message, which the form shows as Ready.
				Form.StatusMessage("Compiler Settings saved...", 1);
				Assert.Equal("Compiler Settings saved...", Host.Get<ToolStripStatusLabel>(Form, "lblStatusMain").Text);

				Assert.True(Host.WaitFor(() => Host.Get<ToolStripStatusLabel>(Form, "lblStatusMain").Text == "Ready"));
			}
		}

		[Fact]
		public void ExitClosesTheWindow()
		{
			using (AspNetCompilerForm Form = Host.Start(null))
			{
				Host.Click(Form, "mnuExit");
				Assert.True(Host.WaitFor(() => !Form.Visible));
			}
		}

		[Fact]
		public void OptionsSavesTheFtpClientCommand()
		{
			Host.Reset();
			AspNetCompilerConfigurations Configurations = new AspNetCompilerConfigurations();

			// Runs the Options form on its own: Save must unbind the typed text, write the file
			// and then close the form.
			using (ConfigurationForm Form = new ConfigurationForm(Configurations))
			{
				Form.Show();
				Host.Get<wwTextBox>(Form, "txtFtpClientShell").Text = "ftp -s host";
				Host.Get<Button>(Form, "btnSave").PerformClick();

				Assert.False(Form.Visible);
			}
			Assert.Equal("ftp -s host", AspNetCompilerConfigurations.Load().FtpClientShell);

			// Through the main window: FTP Client is enabled once Options is closed with a command.
			using (AspNetCompilerForm Main = Host.Start(null))
			{
				// Click returns only after Options closes, as the assert right after it shows, so
				// this timer ticks inside the dialog's message loop and fills in and saves the
				// dialog.
				Timer Closer = new Timer { Interval = 100 };
				Closer.Tick += delegate
				{
					// ToArray copies the open forms because saving closes one of them during the
					// loop.
					foreach (ConfigurationForm Options in Application.OpenForms.OfType<ConfigurationForm>().ToArray())
					{
						// The timer is stopped at once so that the dialog is filled only one time.
						Closer.Stop();
						Host.Get<wwTextBox>(Options, "txtFtpClientShell").Text = "ftp -s host";
						Host.Get<Button>(Options, "btnSave").PerformClick();
					}
				};
				Closer.Start();
				Host.Click(Main, "tbConfigure");

				// Closing Options with a command enables the FTP button.
				Assert.True(Host.Get<ToolStripButton>(Main, "tbFtpClient").Enabled);
			}
		}
	}
}
