/*
 * Reports the state of one stream, identified by a byte, including its hands-free profile state.
 * It is the payload of StreamStateChanged and the base of IStreamDescriptor.
 */
using Norlebex.MobileApps.Model.Streaming;


namespace Norlebex.MobileApps.CommunicationProvider.Relay.Stream
{
    public interface IStreamStateDescriptor
    {
        //------------------------------------------------------------------------------------------------
        //  Properties
        //------------------------------------------------------------------------------------------------
        #region Properties

        byte Identifier { get; }


        StreamState State { get; }


        HandsFreeProfileState HandsFreeProfileState { get; }
        #endregion
    }
}
