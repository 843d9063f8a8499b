/*
 * Runs the main AspNetCompilerForm on an STA thread until that window closes.
 */
using System;
using System.Windows.Forms;

namespace AspNetCompilation
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new AspNetCompilerForm());
		}
	}
}
