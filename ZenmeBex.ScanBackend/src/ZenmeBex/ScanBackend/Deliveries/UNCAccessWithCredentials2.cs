/*
 * Connects to a UNC share under given credentials by running the Windows net use command in a
 * hidden child process, and disconnects on Dispose. NetUseWithCredentials first drops any existing
 * connection to the path, then connects, keeping the path for Dispose and the exit code in
 * LastError. The user argument comes from a format string whose [LOGIN] and [DOMAIN] placeholders
 * are replaced with the given values.
 */
using NLog;
using System;
using System.Diagnostics;

namespace ZenmeBex.ScanBackend.Deliveries {
	internal class UNCAccessWithCredentials2 : UncAccess, IDisposable {
		private Logger _log = LogManager.GetCurrentClassLogger();

		private string _unc;
		private int _lastError;
		private string _userFormat;

		public UNCAccessWithCredentials2(string userFormat) {
			// A null or empty format falls back to login@domain, so login scan and domain corp
			// give scan@corp.
			_userFormat = string.IsNullOrEmpty(userFormat) ? "[LOGIN]@[DOMAIN]" : userFormat;
		}

		/// <summary>
		/// Exit code of the last net use connect attempt; 0 means success.
		/// </summary>
		public int LastError {
			get {
				return _lastError;
			}
		}

		private Process CreateProcess(string args) {
			Process p = new Process {
				StartInfo = {
					CreateNoWindow = true,
					WindowStyle = ProcessWindowStyle.Hidden,
					UseShellExecute = false,
					FileName = "net",
					Arguments = args
				}
			};

			return p;
		}

		private void NetDelete(string uncPath) {
			// /Y answers the confirmation prompt so the wait does not block on input; the exit
			// code is not checked, so deleting a connection that does not exist is harmless.
			Process p = CreateProcess(String.Format("use /DELETE {0} /Y", uncPath));
			p.Start();
			p.WaitForExit();
		}

		private static bool HasQuote(params string[] values) {
			foreach (string value in values) {
				if (value != null && value.IndexOf('"') >= 0) {
					return true;
				}
			}

			return false;
		}

		public override bool NetUseWithCredentials(string uncPath, string user, string domain, string password) {
			// Quotes would let the values break out of their command line arguments
			if (HasQuote(uncPath, user, domain, password)) {
				_log.Error("Path or credentials contain unsupported characters.");
				return false;
			}

			// Stored before connecting so Dispose removes this path even if the connect fails.
			_unc = uncPath;
			NetDelete(uncPath);

			// Every value is wrapped in double quotes, which is why HasQuote rejects input
			// containing them.
			Process p = CreateProcess(String.Format("use \"{0}\" /user:\"{1}\" \"{2}\"", uncPath, FormatUser(user, domain), password));
			p.StartInfo.RedirectStandardError = true;
			p.StartInfo.RedirectStandardOutput = true;
			p.Start();
			p.WaitForExit();

			string error = p.StandardError.ReadToEnd();
			_lastError = p.ExitCode;

			bool success = p.ExitCode == 0;

			// Log error
			if (!success) {
				_log.Error(error);
			}

			return success;
		}

		private string FormatUser(string user, string domain) {
			// Replace substitutes every occurrence of each placeholder, and a format without
			// placeholders is used as is.
			return _userFormat.Replace("[LOGIN]", user).Replace("[DOMAIN]", domain);
		}

		public void Dispose() {
			NetDelete(_unc);
		}
	}
}
