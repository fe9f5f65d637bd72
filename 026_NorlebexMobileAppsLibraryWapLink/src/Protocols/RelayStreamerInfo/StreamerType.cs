/*
 * Stores the type and version byte arrays of a streamer, as built from a GetTypeVersion response.
 */
namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamerInfo
{
	internal class StreamerType : IStreamerType
	{
		public byte[] Type
		{
			get;
			private set;
		}

		public byte[] Version
		{
			get;
			private set;
		}

		public StreamerType(byte[] type, byte[] version)
		{
			Type = type;
			Version = version;
		}
	}
}
