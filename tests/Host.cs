using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AspNetCompilation.Tests
{
	/// <summary>
	/// Runs the program's classes as its start does: WINDIR at the repo's stubs/, a fresh settings
	/// file, and a work folder as the current directory. xdg-open there records what the program
	/// hands to the shell in shell.log instead of opening it.
	/// </summary>
	static class Host
	{
		public static readonly string SettingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AspNetCompilerConfigurations.xml");
		public static readonly string Stubs;
		public static readonly string WorkFolder = Path.Combine(Path.GetTempPath(), "AspNetCompilerTests");
		public static readonly string ShellLog = Path.Combine(WorkFolder, "shell.log");

		static Host()
		{
			string Folder = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(Folder, "stubs")))
				Folder = Path.GetDirectoryName(Folder);
			Stubs = Path.Combine(Folder, "stubs");

			if (Directory.Exists(WorkFolder))
				Directory.Delete(WorkFolder, true);
			Directory.CreateDirectory(WorkFolder);
			Directory.SetCurrentDirectory(WorkFolder);

			WriteScript(Path.Combine(WorkFolder, "xdg-open"), "echo \"$@\" >> '" + ShellLog + "'");
			Environment.SetEnvironmentVariable("PATH", WorkFolder + ":" + Environment.GetEnvironmentVariable("PATH"));
		}

		public static void Reset()
		{
			Environment.SetEnvironmentVariable("WINDIR", Stubs);
			File.Delete(SettingsFile);
			File.Delete(ShellLog);
		}

		public static string WriteScript(string FileName, string Body)
		{
			File.WriteAllText(FileName, "#!/bin/sh\n" + Body + "\n");
			Process.Start("chmod", "+x \"" + FileName + "\"").WaitForExit();
			return FileName;
		}

		/// <summary>
		/// A new folder under the work folder, holding the given files (relative name, content).
		/// </summary>
		public static string MakeFolder(string Name, params string[] Files)
		{
			string Folder = Path.Combine(WorkFolder, Name);
			if (Directory.Exists(Folder))
				Directory.Delete(Folder, true);
			Directory.CreateDirectory(Folder);

			for (int i = 0; i < Files.Length; i += 2)
			{
				string FileName = Path.Combine(Folder, Files[i]);
				Directory.CreateDirectory(Path.GetDirectoryName(FileName));
				File.WriteAllText(FileName, Files[i + 1]);
			}
			return Folder;
		}

		/// <summary>
		/// Starts the main window over the given saved configurations (none: a first start).
		/// </summary>
		public static AspNetCompilerForm Start(AspNetCompilerConfigurations Saved)
		{
			Reset();
			if (Saved != null)
				Saved.Save();

			AspNetCompilerForm Form = new AspNetCompilerForm();
			Form.Show();
			Application.DoEvents();
			return Form;
		}

		public static T Get<T>(object Instance, string Name)
		{
			return (T) Instance.GetType().GetField(Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Instance);
		}

		public static void Click(object Instance, string Name)
		{
			Get<ToolStripItem>(Instance, Name).PerformClick();
		}

		/// <summary>
		/// Pumps the window's messages until Done or ten seconds have passed.
		/// </summary>
		public static bool WaitFor(Func<bool> Done)
		{
			Stopwatch Watch = Stopwatch.StartNew();
			while (!Done() && Watch.ElapsedMilliseconds < 10000)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			return Done();
		}

		public static AspNetCompiler Entry(string Name, string ProjectPath)
		{
			AspNetCompiler Compiler = new AspNetCompilerConfigurations().New();
			Compiler.Name = Name;
			Compiler.ProjectPath = ProjectPath;
			return Compiler;
		}
	}
}
