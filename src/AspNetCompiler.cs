/*
 * Turns one configuration's fields into aspnet_compiler and aspnet_merge command lines, runs them
 * as child processes and renders their captured output as an HTML page. Both tools are looked up
 * in %WINDIR%\Microsoft.NET\Framework\<AspNetVersion>. CompileProject clears the XmlIgnore result
 * fields, and each RunTool call then appends its command line and output to them.
 * ParseErrorsToHtml only reads LastCompilerResult, so it shows the run that CompileProject last
 * made.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace AspNetCompilation
{
	/// <summary>
	/// None skips the merge; SingleAssembly merges with -o MergeOutputAssembly, and any other mode
	/// merges with -prefix MergeAssemblyPrefix.
	/// </summary>
	public enum MergeModes
	{
		None,
		SingleAssembly,
		OneAssemblyPerDirectory
	}

	/// <summary>
	/// VirtualPath passes ProjectPath unquoted after -v; Directory compiles the folder as the site
	/// root with -v / -p and the path quoted.
	/// </summary>
	public enum CompilerInputPathTypes
	{
		VirtualPath,
		Directory
	}

	/// <summary>
	/// One compiler configuration: the settings for aspnet_compiler and aspnet_merge, and the
	/// result of the last compile.
	/// </summary>
	public class AspNetCompiler
	{
		public string Name;
		public string ProjectPath;
		public string TargetPath;
		public string AspNetVersion;
		public CompilerInputPathTypes PathType;
		/// <summary>
		/// Each of these four flags adds one compiler switch: -u, -f, -d and -fixednames, always in
		/// that order.
		/// </summary>
		public bool Updateable;
		public bool OverwriteTargetPath;
		public bool DebugMode;
		public bool FixedNames;
		public MergeModes MergeMode;
		public string MergeOutputAssembly;
		public string MergeAssemblyPrefix;

		[XmlIgnore]
		public string LastCompilerResult = "";
		[XmlIgnore]
		public string LastCompilerCommandLine = "";
		[XmlIgnore]
		public bool LastCompilerSuccess;
		[XmlIgnore]
		public string ErrorMessage = "";

		/// <summary>
		/// The folders of %WINDIR%\Microsoft.NET\Framework that hold aspnet_compiler.exe, oldest first.
		/// </summary>
		public string[] DotNetVersions()
		{
			List<string> Versions = new List<string>();

			string FrameworkPath = GetFrameworkPath();
			if (Directory.Exists(FrameworkPath))
			{
				foreach (string Folder in Directory.GetDirectories(FrameworkPath))
				{
					if (File.Exists(Path.Combine(Folder, "aspnet_compiler.exe")))
						Versions.Add(Path.GetFileName(Folder));
				}
			}
			// Default string order puts v2.0.50727 before v4.0.30319, so the last item is taken as
			// the newest.
			Versions.Sort();

			return Versions.ToArray();
		}

		public bool IsAspMergeInstalled
		{
			get { return File.Exists(GetToolPath("aspnet_merge.exe")); }
		}

		/// <summary>
		/// The compiler's command line, and on a second line the merge's when a merge mode is chosen.
		/// </summary>
		public string GetAspNetCompilerCommandLine()
		{
			string CommandLine = this.GetCompilerLine();

			if (this.MergeMode != MergeModes.None)
				CommandLine += "\r\n" + this.GetMergeLine();

			return CommandLine;
		}

		/// <summary>
		/// Runs the compiler, then the merge after a successful compile. LastCompilerSuccess is
		/// false only when a tool could not be started.
		/// </summary>
		public void CompileProject()
		{
			this.LastCompilerResult = "";
			this.LastCompilerCommandLine = "";
			this.ErrorMessage = "";
			// Starts true, and only a tool that cannot start sets it false, so a compile that
			// reports errors still leaves it true.
			this.LastCompilerSuccess = true;

			// The && chain starts the merge only when the compiler exited with 0, a merge mode is
			// set and aspnet_merge.exe exists; otherwise the merge is skipped without a message.
			if (this.RunTool(this.GetCompilerLine()) && this.MergeMode != MergeModes.None && this.IsAspMergeInstalled)
				this.RunTool(this.GetMergeLine());
		}

		/// <summary>
		/// The last result as an HTML page with error and warning lines marked.
		/// </summary>
		public string ParseErrorsToHtml()
		{
			StringBuilder Html = new StringBuilder();
			Html.Append("<html><head><style>\r\nbody { font-size: 8pt; font-family: Tahoma; }\r\n</style>\r\n</head>\r\n<body>\r\n");

			bool HasErrors = false;
			foreach (string Line in this.LastCompilerResult.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string Encoded = WebUtility.HtmlEncode(Line);

				// Whole-word and case-insensitive: "Error:" matches but "errors" does not. The
				// error test runs first, so a line holding both words is marked as an error.
				if (Regex.IsMatch(Line, @"\berror\b", RegexOptions.IgnoreCase))
				{
					HasErrors = true;
					Html.Append("<img src='error.gif'> <b style='color:red'>" + Encoded + "</b><br>\r\n");
				}
				else if (Regex.IsMatch(Line, @"\bwarning\b", RegexOptions.IgnoreCase))
					Html.Append("<img src='warning.gif'> " + Encoded + "<br>\r\n");
				else
					Html.Append(Encoded + "<br>\r\n");
			}

			if (!HasErrors)
				Html.Append("<p><b>Compilation succeeded.</b></p>\r\n");

			Html.Append("</body></html>");
			return Html.ToString();
		}

		private static string GetFrameworkPath()
		{
			return Path.Combine(Environment.GetEnvironmentVariable("WINDIR") ?? "", "Microsoft.NET", "Framework");
		}

		private string GetToolPath(string FileName)
		{
			return Path.Combine(GetFrameworkPath(), this.AspNetVersion ?? "", FileName);
		}

		private string GetCompilerLine()
		{
			// The executable must come first and quoted, because RunTool starts the text between
			// the first two quotes.
			string CommandLine = "\"" + this.GetToolPath("aspnet_compiler.exe") + "\"";

			if (this.PathType == CompilerInputPathTypes.VirtualPath)
				CommandLine += " -v " + this.ProjectPath;
			else
				CommandLine += " -v / -p \"" + this.ProjectPath + "\"";

			if (this.Updateable)
				CommandLine += " -u";
			if (this.OverwriteTargetPath)
				CommandLine += " -f";
			if (this.DebugMode)
				CommandLine += " -d";
			if (this.FixedNames)
				CommandLine += " -fixednames";

			return CommandLine + " \"" + this.TargetPath + "\"";
		}

		private string GetMergeLine()
		{
			string CommandLine = "\"" + this.GetToolPath("aspnet_merge.exe") + "\" \"" + this.TargetPath + "\"";

			if (this.MergeMode == MergeModes.SingleAssembly)
				CommandLine += " -o " + this.MergeOutputAssembly;
			else
				CommandLine += " -prefix " + this.MergeAssemblyPrefix;

			return CommandLine;
		}

		/// <summary>
		/// Runs one command line, adding its output to LastCompilerResult. True when the tool ran
		/// and exited with 0.
		/// </summary>
		private bool RunTool(string CommandLine)
		{
			if (this.LastCompilerCommandLine != "")
				this.LastCompilerCommandLine += "\r\n";
			this.LastCompilerCommandLine += CommandLine;

			string Executable = Westwind.Tools.wwUtils.ExtractString(CommandLine, "\"", "\"");

			Process Run = new Process();
			Run.StartInfo.FileName = Executable;
			// Skips the executable plus its two quotes; e.g. "C:\t.exe" -v /x gives Executable
			// C:\t.exe and Arguments -v /x.
			Run.StartInfo.Arguments = CommandLine.Substring(Executable.Length + 2).Trim();
			Run.StartInfo.UseShellExecute = false;
			Run.StartInfo.CreateNoWindow = true;
			Run.StartInfo.RedirectStandardOutput = true;
			Run.StartInfo.RedirectStandardError = true;

			try
			{
				Run.Start();
			}
			catch (Exception ex)
			{
				this.LastCompilerSuccess = false;
				this.ErrorMessage = ex.Message;
				return false;
			}

			// Standard error is read in the background while standard output is read to its end,
			// so neither pipe can fill up and stall the tool. The output text comes first, then
			// the error text, not interleaved.
			Task<string> Errors = Run.StandardError.ReadToEndAsync();
			this.LastCompilerResult += Run.StandardOutput.ReadToEnd() + Errors.Result;
			Run.WaitForExit();

			return Run.ExitCode == 0;
		}
	}
}
