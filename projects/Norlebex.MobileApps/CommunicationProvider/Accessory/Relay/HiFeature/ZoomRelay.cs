/*
 * Sends a requested zoom position to the accessory over the remote-control protocol supplied by
 * the base class. Each call validates the position and checks the connection first. It then
 * converts the model position by name into the protocol's own enum and awaits the request.
 * Protocol errors surface as RelayException, with the original as the inner exception.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.WapLinkPlus;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.HiFeature
{
    public sealed class ZoomRelay : SingleProtocolRelayBase<IRelayHiRemoteControlMasterExtension1>, IZoomRelay
	{
	    public ZoomRelay(IProtocolProvider<IRelayHiRemoteControlMasterExtension1> protocolExtensionProvider) : base(protocolExtensionProvider)
	    {
	    }

		public async Task SetZoomPositionAsync(ZoomPosition zoomPosition)
		{
		    // An undefined numeric value is rejected here, before the connection check, so such a
		    // call fails in the guard even while disconnected.
		    Guard.ArgumentIsDefined(zoomPosition, "zoomPosition");
            EnsureIsConnected();

            // Only WapLinkPlusException is wrapped. Any other exception raised inside this block,
            // including one from the conversion, passes through unchanged.
            try
            {
                await Protocol.SetZoomAsync(ToWapLinkPlusZoomPosition(zoomPosition));
            }
            catch (WapLinkPlusException ex)
            {
                throw new RelayException("Error while sending request.", ex);
            }
        }

	    private static WapLinkPlus.Protocols.RelayHiRemoteControl.Types.ZoomPosition ToWapLinkPlusZoomPosition(ZoomPosition position)
	    {
	        switch (position)
	        {
	            case ZoomPosition.Left:
                    return WapLinkPlus.Protocols.RelayHiRemoteControl.Types.ZoomPosition.Left;
	            case ZoomPosition.Back:
                    return WapLinkPlus.Protocols.RelayHiRemoteControl.Types.ZoomPosition.Back;
	            case ZoomPosition.Neutral:
                    return WapLinkPlus.Protocols.RelayHiRemoteControl.Types.ZoomPosition.Neutral;
	            case ZoomPosition.Right:
                    return WapLinkPlus.Protocols.RelayHiRemoteControl.Types.ZoomPosition.Right;
	            case ZoomPosition.Front:
                    return WapLinkPlus.Protocols.RelayHiRemoteControl.Types.ZoomPosition.Front;
	            case ZoomPosition.Auto:
                    return WapLinkPlus.Protocols.RelayHiRemoteControl.Types.ZoomPosition.Auto;
	            // Reached only by a defined model member that has no case above, because undefined
	            // values were already rejected.
	            default:
	                throw new ArgumentException();
	        }
	    }
	}
}
