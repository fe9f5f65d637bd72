/*
 * Describes one stream by a byte identifier, name, type, capabilities, current state and
 * hands-free profile state. The using alias pins StreamType to the relay stream namespace's type.
 */
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Model.Streaming;
using StreamType = Norlebex.MobileApps.CommunicationProvider.Relay.Stream.StreamType;
using System;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Stream
{
   public interface IStreamDescription
   {
      #region Properties

      byte Identifier { get; }

      string Name { get; }

      StreamType Type { get; }

      StreamCapabilities Capabilities { get; }

      StreamState State { get; }

      HandsFreeProfileState HandsFreeProfileState { get; }

      #endregion
   }
}
