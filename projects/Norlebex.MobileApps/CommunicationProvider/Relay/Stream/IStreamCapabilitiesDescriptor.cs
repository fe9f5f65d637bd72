/*
 * Pairs a stream's byte identifier with its capabilities. It is the payload of
 * StreamCapabilitiesChanged and is implemented by StreamCapabilitiesDescriptor.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Relay.Stream
{
    public interface IStreamCapabilitiesDescriptor
    {
        //------------------------------------------------------------------------------------------------
        //  Properties
        //------------------------------------------------------------------------------------------------
        #region Properties

        byte Identifier { get; }


        StreamCapabilities Capabilities { get; }
        #endregion
    }
}
