// Stand-in for the Westwind.Tools utility class, which can't be had here: the shell call and the
// string helper this program uses.
using System;
using System.Diagnostics;

namespace Westwind.Tools
{
	public class wwUtils
	{
		/// <summary>
		/// Opens a URL, folder or file with the shell (xdg-open on Linux).
		/// </summary>
		public static void GoUrl(string Url)
		{
			GoUrl(Url, "open", null);
		}

		public static void GoUrl(string Url, string Verb, string Arguments)
		{
			ProcessStartInfo Info;

			// *** Mono's shell execute doesn't reach the desktop: xdg-open is the shell's opener there
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				Info = new ProcessStartInfo("xdg-open", "\"" + Url + "\"");
			else
			{
				Info = new ProcessStartInfo(Url);
				Info.UseShellExecute = true;
				Info.Verb = Verb;
				if (Arguments != null)
					Info.Arguments = Arguments;
			}

			Process.Start(Info);
		}

		/// <summary>
		/// The text between the first Begin and the next End after it; "" when either is missing.
		/// </summary>
		public static string ExtractString(string Source, string Begin, string End)
		{
			int At = Source.IndexOf(Begin);
			if (At < 0)
				return "";
			At += Begin.Length;

			int EndAt = Source.IndexOf(End, At);
			if (EndAt < 0)
				return "";

			return Source.Substring(At, EndAt - At);
		}
	}
}
