/*
 * Drives AspNetCompiler directly: command lines for each path type and merge mode, a compile of a
 * missing site, a version folder with no tools, and an HTML page built from a hand-written result.
 * Tool paths are expected in the Microsoft.NET/Framework/v4.0.30319 folder under Host.Stubs.
 */
using System.IO;
using Xunit;

namespace AspNetCompilation.Tests
{
	/// <summary>
	/// The compile, its command lines and its result page, as the form runs them.
	/// </summary>
	public class AspNetCompilerTests
	{
		[Fact]
		public void CommandLineFollowsThePathTypeSwitchesAndMergeMode()
		{
			Host.Reset();
			AspNetCompiler Compiler = Host.Entry("Site", "/WebStore");
			Compiler.TargetPath = "/srv/out";
			Compiler.PathType = CompilerInputPathTypes.VirtualPath;
			string Tools = Path.Combine(Host.Stubs, "Microsoft.NET", "Framework", "v4.0.30319");

			Assert.Equal("\"" + Path.Combine(Tools, "aspnet_compiler.exe") + "\" -v /WebStore \"/srv/out\"",
						 Compiler.GetAspNetCompilerCommandLine());

			Compiler.PathType = CompilerInputPathTypes.Directory;
			Compiler.Updateable = Compiler.OverwriteTargetPath = Compiler.DebugMode = Compiler.FixedNames = true;
			Compiler.MergeMode = MergeModes.SingleAssembly;
			Compiler.MergeOutputAssembly = "Store";
			// Directory adds -v / -p with the path quoted, then the switches in fixed order, then
			// the target; the merge line follows after CRLF.
			Assert.Equal("\"" + Path.Combine(Tools, "aspnet_compiler.exe") + "\" -v / -p \"/WebStore\" -u -f -d -fixednames \"/srv/out\"\r\n" +
						 "\"" + Path.Combine(Tools, "aspnet_merge.exe") + "\" \"/srv/out\" -o Store",
						 Compiler.GetAspNetCompilerCommandLine());

			Compiler.MergeMode = MergeModes.OneAssemblyPerDirectory;
			Compiler.MergeAssemblyPrefix = "Store";
			// Only the tail changes for OneAssemblyPerDirectory: -prefix instead of -o.
			Assert.EndsWith("\"/srv/out\" -prefix Store", Compiler.GetAspNetCompilerCommandLine());
		}

		[Fact]
		public void FailedCompileMarksItsErrorAndSkipsTheMerge()
		{
			Host.Reset();
			AspNetCompiler Compiler = Host.Entry("Site", Path.Combine(Host.WorkFolder, "no such site"));
			Compiler.TargetPath = Path.Combine(Host.WorkFolder, "out");
			Compiler.MergeMode = MergeModes.SingleAssembly;
			Assert.Equal("", Compiler.LastCompilerResult);
			Assert.Equal("", Compiler.LastCompilerCommandLine);

			Compiler.CompileProject();

			// The compiler ran but reported an error, so success stays true. Only the compiler
			// line is recorded, because its nonzero exit skips the merge.
			Assert.True(Compiler.LastCompilerSuccess);
			Assert.Equal(Compiler.GetAspNetCompilerCommandLine().Split('\r')[0], Compiler.LastCompilerCommandLine);
			string Page = Compiler.ParseErrorsToHtml();
			Assert.Contains("<img src='error.gif'>", Page);
			Assert.Contains("no such site&#39; doesn&#39;t exist.", Page);
			Assert.DoesNotContain("Compilation succeeded.", Page);
		}

		[Fact]
		public void CompilerThatCannotStartGivesTheReason()
		{
			Host.Reset();
			AspNetCompiler Compiler = Host.Entry("Site", Host.WorkFolder);
			// That folder holds no compiler, so starting it throws and the message lands in
			// ErrorMessage.
			Compiler.AspNetVersion = "v9.9";

			Compiler.CompileProject();

			Assert.False(Compiler.LastCompilerSuccess);
			Assert.NotEqual("", Compiler.ErrorMessage);
		}

		[Fact]
		public void ResultPageMarksErrorAndWarningLinesAndEncodesThem()
		{
			AspNetCompiler Compiler = new AspNetCompiler();
			Compiler.LastCompilerResult = "Default.aspx(3): warning CS0168: <x> unused\r\nCopied 3 files\n";

			string Page = Compiler.ParseErrorsToHtml();

			// HtmlEncode turns < and > into entities, the trailing LF yields no empty line, and a
			// warning alone still counts as success.
			Assert.Contains("<img src='warning.gif'> Default.aspx(3): warning CS0168: &lt;x&gt; unused<br>", Page);
			Assert.Contains("\r\nCopied 3 files<br>", Page);
			Assert.Contains("Compilation succeeded.", Page);
			Assert.DoesNotContain("error.gif", Page);
		}
	}
}
