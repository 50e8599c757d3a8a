/*
 * No arguments yields only an error; an empty argument gets the conditional debug line and a
 * warning, while any other is logged with Trying to DebugLog and Mapped to ReleaseLog.
 */
namespace TalvoLin.Example
{
	/// <summary>
	/// Logs each command-line argument through DebugLog and ReleaseLog.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			if (args.Length == 0)
			{
				ReleaseLog.WriteError("no argument given");
			}
			foreach (string arg in args)
			{
				DebugLog.WriteLineIf(arg.Length == 0, "empty argument");
				if (arg.Length == 0)
				{
					ReleaseLog.WriteWarning("empty argument");
					continue;
				}
				DebugLog.WriteLine("{0}: {1} over {2}", arg, PortMappingStatus.Trying, PortMappingTransportProtocol.Both);
				ReleaseLog.WriteInformation("{0}: {1} over {2}", arg, PortMappingStatus.Mapped, PortMappingTransportProtocol.Both);
			}
		}
	}
}
