/*
 * Checks the configurations store without a form: the constructor's single Default entry, New's
 * defaults, Add and Save read back through the static Load, and unknown names. Each test first
 * calls Host.Reset and then expects no settings file.
 */
using System.Linq;
using Xunit;

namespace AspNetCompilation.Tests
{
	/// <summary>
	/// The stored configurations the form keeps its entries in.
	/// </summary>
	public class AspNetCompilerConfigurationsTests
	{
		[Fact]
		public void NewEntryGetsTheDefaultsAndIsStored()
		{
			Host.Reset();
			AspNetCompilerConfigurations Configurations = new AspNetCompilerConfigurations();

			AspNetCompiler Compiler = Configurations.New();
			Compiler.Name = "New Compiler Configuration";
			Configurations.Add(Compiler);
			Configurations.Save();

			Assert.Equal("v4.0.30319", Compiler.AspNetVersion);
			Assert.Equal(CompilerInputPathTypes.Directory, Compiler.PathType);
			Assert.Equal(MergeModes.None, Compiler.MergeMode);
			// Load by name returns the stored object itself, not a copy.
			Assert.Same(Compiler, Configurations.Load("New Compiler Configuration"));
			Assert.Equal(new[] { "Default", "New Compiler Configuration" },
						 AspNetCompilerConfigurations.Load().AspNetCompilers.Select(Stored => Stored.Name));
		}

		[Fact]
		public void UnknownNamesAndAMissingFileGiveNothing()
		{
			Host.Reset();
			AspNetCompilerConfigurations Configurations = new AspNetCompilerConfigurations();

			Assert.Null(AspNetCompilerConfigurations.Load());
			Assert.Equal("Default", Configurations.LastConfiguration);
			Assert.Null(Configurations.Load("Unknown"));
			// Load gives null, which the list does not contain, so Remove reports false and keeps
			// the array.
			Assert.False(Configurations.Remove("Unknown"));
			Assert.Single(Configurations.AspNetCompilers);
		}
	}
}
