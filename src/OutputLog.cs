/*
 * Formats log messages and prefixes each with a local-time timestamp and two spaces. DebugLog
 * sends them to the debug listeners, while ReleaseLog writes them to the Windows event log under
 * the source "TalvoLin" at a chosen severity.
 */
using System;
using System.Diagnostics;

namespace TalvoLin
{
	public abstract class OutputLog
	{
		/// <summary>
		/// "fff" gives three-digit milliseconds, separated by a colon rather than a period.
		/// </summary>
		protected const string TimestampFormat = "yyyy-MM-dd HH:mm:ss:fff";

		protected static string Timestamp()
		{
			return DateTime.Now.ToString(TimestampFormat);
		}
	}

	public class DebugLog : OutputLog
	{
		/////////////////////////////////////////////////////////////////////////
		// デバッグログ
		[Conditional("DEBUG")]
		public static void Write(string format, params object[] args)
		{
			// string.Format throws FormatException when the format names a placeholder index
			// beyond the supplied args.
			string s = string.Format(format, args);
			Debug.Write(string.Format("{0}:  {1}", Timestamp(), s));
		}

		/// <summary>
		/// Without the DEBUG symbol, calls to this method are removed from the caller, and their
		/// arguments are never evaluated.
		/// </summary>
		[Conditional("DEBUG")]
		public static void WriteIf(bool flag, string format, params object[] args)
		{
			// Checking the flag first means a false flag skips the formatting and timestamp work.
			if (flag)
			{
				string s = string.Format(format, args);
				Debug.Write(string.Format("{0}:  {1}", Timestamp(), s));
			}
		}

		[Conditional("DEBUG")]
		public static void WriteLine(string format, params object[] args)
		{
			string s = string.Format(format, args);
			Debug.WriteLine(string.Format("{0}:  {1}", Timestamp(), s));
		}

		[Conditional("DEBUG")]
		public static void WriteLineIf(bool flag, string format, params object[] args)
		{
			if (flag)
			{
				string s = string.Format(format, args);
				Debug.WriteLine(string.Format("{0}:  {1}", Timestamp(), s));
			}
		}
	}

	/////////////////////////////////////////////////////////////////////////
	// リリースログ
	public class ReleaseLog : OutputLog
	{
		public static void WriteError(string format, params object[] args)
		{
			string s = string.Format(format, args);
			string body = string.Format("{0}:  {1}", Timestamp(), s);
			// If the "TalvoLin" source is unregistered, WriteEntry tries to create it, which needs
			// administrator rights, otherwise it throws.
			EventLog.WriteEntry("TalvoLin", body, EventLogEntryType.Error);
		}

		public static void WriteInformation(string format, params object[] args)
		{
			string s = string.Format(format, args);
			string body = string.Format("{0}:  {1}", Timestamp(), s);
			// This shares the same event source, so it has the same registration requirement as
			// WriteError.
			EventLog.WriteEntry("TalvoLin", body, EventLogEntryType.Information);
		}

		public static void WriteWarning(string format, params object[] args)
		{
			string s = string.Format(format, args);
			string body = string.Format("{0}:  {1}", Timestamp(), s);
			EventLog.WriteEntry("TalvoLin", body, EventLogEntryType.Warning);
		}
	}
}
