/*
 * Holds a stream's identifier and capabilities in readonly fields. Both values are set once in the
 * constructor and never change afterwards, and the two properties only return them.
 */
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.CommunicationProvider.Relay.Stream
{
    public sealed class StreamCapabilitiesDescriptor : IStreamCapabilitiesDescriptor
    {
        //------------------------------------------------------------------------------------------------
        //  Fields and Properties
        //------------------------------------------------------------------------------------------------
        #region Fields

        private readonly byte _identifier;
        private readonly StreamCapabilities _capabilities;

        #endregion

        #region Constructors

        public StreamCapabilitiesDescriptor(byte identifier, StreamCapabilities capabilities)
        {
            _identifier = identifier;
            // The identifier is stored without any check, so any byte from 0 to 255 is accepted.
            // Capabilities are stored as whatever Guard.ArgumentIsDefined returns for the
            // argument, with the parameter name passed along.
            _capabilities = Guard.ArgumentIsDefined(capabilities, "capabilities");
        }

        #endregion

        //------------------------------------------------------------------------------------------------
        //  Properties
        //------------------------------------------------------------------------------------------------
        #region Properties

        public byte Identifier
        {
            get { return _identifier; }
        }


        public StreamCapabilities Capabilities
        {
            get { return _capabilities; }
        }

        #endregion
    }
}
