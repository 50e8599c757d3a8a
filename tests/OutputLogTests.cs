/*
 * Tests the logging helpers by capturing their output: debug output through a listener attached
 * for the length of one action, and release output through an event log that the
 * MONO_EVENTLOG_TYPE variable points at a temporary folder. Each captured text is expected to
 * begin with a 23-character timestamp from the last minute, then a colon, two spaces and the
 * message.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Xunit;

namespace TalvoLin.Tests
{
	/// <summary>
	/// One class, since Debug.Listeners and environment variables are process-wide.
	/// </summary>
	public class OutputLogTests
	{
		/// <summary>
		/// Runs the action with a listener on Debug and returns what it wrote.
		/// </summary>
		static string CaptureDebug(Action action)
		{
			var writer = new StringWriter();
			var listener = new TextWriterTraceListener(writer);
			Debug.Listeners.Add(listener);
			try
			{
				action();
			}
			finally
			{
				// Removing the listener in finally keeps it from catching output of later tests,
				// even when the action throws.
				Debug.Listeners.Remove(listener);
			}
			return writer.ToString();
		}

		/// <summary>
		/// Checks "timestamp:  message" with a timestamp of the last minute.
		/// </summary>
		static void AssertStamped(string expectedMessage, string text)
		{
			DateTime time = DateTime.ParseExact(text.Substring(0, 23), "yyyy-MM-dd HH:mm:ss:fff", CultureInfo.InvariantCulture);
			// A timestamp later than now gives a negative difference below TimeSpan.Zero and fails
			// this check.
			Assert.InRange(DateTime.Now - time, TimeSpan.Zero, TimeSpan.FromMinutes(1));
			Assert.Equal(":  " + expectedMessage, text.Substring(23));
		}

		[Fact]
		public void DebugWriteAndWriteLineStampTheFormattedMessage()
		{
			AssertStamped("port 80 of 2", CaptureDebug(() => DebugLog.Write("port {0} of {1}", 80, 2)));
			AssertStamped("mapped" + Environment.NewLine, CaptureDebug(() => DebugLog.WriteLine("mapped")));
		}

		[Fact]
		public void DebugWriteIfFormsWriteOnlyWhenFlagged()
		{
			Assert.Equal("", CaptureDebug(() =>
			{
				DebugLog.WriteIf(false, "no");
				DebugLog.WriteLineIf(false, "no");
			}));
			AssertStamped("yes 1", CaptureDebug(() => DebugLog.WriteIf(true, "yes {0}", 1)));
			AssertStamped("yes 2" + Environment.NewLine, CaptureDebug(() => DebugLog.WriteLineIf(true, "yes {0}", 2)));
		}

		[Fact]
		public void ReleaseLogWritesTalvoLinEntriesOfEachType()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			// A fresh temporary folder keeps entries from other runs out of the count below.
			Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + folder);
			try
			{
				ReleaseLog.WriteError("error {0}", 1);
				ReleaseLog.WriteWarning("warning {0}", 2);
				ReleaseLog.WriteInformation("information {0}", 3);

				// The log name is looked up from the TalvoLin source on the local machine, written
				// as ".".
				var entries = new EventLog(EventLog.LogNameFromSourceName("TalvoLin", ".")).Entries;
				var types = new[] { EventLogEntryType.Error, EventLogEntryType.Warning, EventLogEntryType.Information };
				var messages = new[] { "error 1", "warning 2", "information 3" };
				// Exactly three entries, checked in write order, shows that each call added one
				// entry.
				Assert.Equal(3, entries.Count);
				for (int i = 0; i < 3; i++)
				{
					Assert.Equal("TalvoLin", entries[i].Source);
					Assert.Equal(types[i], entries[i].EntryType);
					AssertStamped(messages[i], entries[i].Message);
				}
			}
			finally
			{
				// Clearing the variable and deleting the folder run even when an assertion above
				// fails.
				Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void EnumValuesAreThoseTheirCommentsState()
		{
			Assert.Equal(1, (int)PortMappingStatus.Trying);
			Assert.Equal(2, (int)PortMappingStatus.Mapped);
			Assert.Equal(PortMappingTransportProtocol.UDP | PortMappingTransportProtocol.TCP, PortMappingTransportProtocol.Both);
		}
	}
}
