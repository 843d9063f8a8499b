using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace AspNetCompilation
{
	/// <summary>
	/// The stored compiler configurations, kept as XML in the program's folder.
	/// </summary>
	public class AspNetCompilerConfigurations
	{
		public AspNetCompiler[] AspNetCompilers;
		public string LastConfiguration;
		public string FtpClientShell = "";

		private static string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AspNetCompilerConfigurations.xml");

		/// <summary>
		/// Starts with one default entry, so a first start needs no settings file.
		/// </summary>
		public AspNetCompilerConfigurations()
		{
			AspNetCompiler Compiler = this.New();
			Compiler.Name = "Default";

			this.AspNetCompilers = new AspNetCompiler[] { Compiler };
			this.LastConfiguration = Compiler.Name;
		}

		/// <summary>
		/// The saved configurations, or null when there is no settings file.
		/// </summary>
		public static AspNetCompilerConfigurations Load()
		{
			if (!File.Exists(FileName))
				return null;

			using (StreamReader Reader = new StreamReader(FileName))
			{
				return (AspNetCompilerConfigurations) new XmlSerializer(typeof(AspNetCompilerConfigurations)).Deserialize(Reader);
			}
		}

		/// <summary>
		/// The stored entry of that name itself, or null when there is none.
		/// </summary>
		public AspNetCompiler Load(string Name)
		{
			foreach (AspNetCompiler Compiler in this.AspNetCompilers)
			{
				if (Compiler.Name == Name)
					return Compiler;
			}
			return null;
		}

		/// <summary>
		/// A new entry for the newest installed .NET version, not yet added.
		/// </summary>
		public AspNetCompiler New()
		{
			AspNetCompiler Compiler = new AspNetCompiler();

			string[] Versions = Compiler.DotNetVersions();
			if (Versions.Length > 0)
				Compiler.AspNetVersion = Versions[Versions.Length - 1];

			Compiler.PathType = CompilerInputPathTypes.Directory;
			Compiler.MergeMode = MergeModes.None;

			return Compiler;
		}

		public void Add(AspNetCompiler Compiler)
		{
			List<AspNetCompiler> Compilers = new List<AspNetCompiler>(this.AspNetCompilers);
			Compilers.Add(Compiler);
			this.AspNetCompilers = Compilers.ToArray();
		}

		/// <summary>
		/// Removes the entry of that name; false when there is none.
		/// </summary>
		public bool Remove(string Name)
		{
			List<AspNetCompiler> Compilers = new List<AspNetCompiler>(this.AspNetCompilers);
			if (!Compilers.Remove(this.Load(Name)))
				return false;

			this.AspNetCompilers = Compilers.ToArray();
			return true;
		}

		public void Save()
		{
			using (StreamWriter Writer = new StreamWriter(FileName))
			{
				new XmlSerializer(typeof(AspNetCompilerConfigurations)).Serialize(Writer, this);
			}
		}
	}
}
