/*
 * Version-2 master endpoint that creates a single callbacks object when it is built and returns it
 * through ProtocolCtrlCallbacks. Because every read of the property returns the same instance,
 * handlers attached to its events stay attached for the life of the endpoint.
 */
using Norlebex.MobileApps.Core.Preconditions;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2.Types;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;
using Norlebex.MobileApps.Library.WapLinkPlus.Handler;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Logging;
using Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2;
using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2
{
    internal sealed class RelayHiRemoteControlMaster2EndPoint :
        EndpointBase<IRelayHiRemoteControl_2Master, IRelayHiRemoteControlMaster2Callbacks>,
        IRelayHiRemoteControlMaster2Endpoint
    {
        /// <summary>
        /// Holds the concrete type, so this class can reach members beyond the
        /// IRelayHiRemoteControlMaster2Callbacks interface the property exposes.
        /// </summary>
        private readonly RelayHiRemoteControlMaster2Callbacks _callbacks;

        public RelayHiRemoteControlMaster2EndPoint()
        {
            _callbacks = new RelayHiRemoteControlMaster2Callbacks();
        }

        /// <summary>
        /// The override widens nothing; it returns the one instance built in the constructor.
        /// </summary>
        public override IRelayHiRemoteControlMaster2Callbacks ProtocolCtrlCallbacks
        {
            get { return _callbacks; }
        }
    }
}
