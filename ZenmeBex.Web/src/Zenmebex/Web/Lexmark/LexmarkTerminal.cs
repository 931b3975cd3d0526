/*
 * Describes a folder of terminal package files whose folder name is an application version, and
 * gives the fixed paths of the three .fls files inside it.
 */
using ZenmeBex.Contracts;
using System;
using System.IO;
using System.IO.Compression;
using System.Web;

namespace ZenmeBex.Web.Lexmark
{
	public class LexmarkTerminal
	{
		public AppVersion Version { get; set; }
		string _path;

		public string LegacyFls { get => Path.Combine(_path, "zenmebex2legacy.fls"); }

		public string ModernFls { get => Path.Combine(_path, "zenmebex2modern.fls"); }

		public string TerminalFls { get => Path.Combine(_path, "zenmebex.fls"); }

		private LexmarkTerminal(AppVersion version, string path)
		{
			Version = version;
			_path = path;
		}

		/// <summary>
		/// Returns null when the directory is missing or its name yields no version from
		/// AppVersion.Parse.
		/// </summary>
		public static LexmarkTerminal Parse(string path)
		{
			LexmarkTerminal result = null;
			var di = new DirectoryInfo(path);
			if (di.Exists)
			{
				var version = AppVersion.Parse(di.Name);
				if (version != null)
				{
					result = new LexmarkTerminal(version, path);
				}
			}
			return result;
		}
	}
}
