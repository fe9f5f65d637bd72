/*
 * Creates the version 1 master protocol for the SwitchHiPrograms relay by handing the base factory
 * a delegate that builds a RelayHiRemoteControlMaster from an endpoint and a lock.
 */
namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1
{
    using System;
    using Wap.Papi.Protocols;

    /// <summary>
    /// Factory class which is able to create a RelayHiRemoteControlMaster object.
    /// </summary>
    [RelayProtocol(RelayType.SwitchHiPrograms, 1)]
    internal sealed class RelayHiRemoteControlMasterFactory :
        SpecificMasterProtocolFactory<RelayHiRemoteControlMasterEndPoint, IRelayHiRemoteControlMaster>
    {
        /// <summary>
        /// Static, so every factory instance shares one delegate, but each invocation gives the new
        /// master its own ProtocolExceptionProtector.
        /// </summary>
        private static readonly Func<RelayHiRemoteControlMasterEndPoint, Core.Threading.AsyncLock, ICloseableMasterProtocol> 
            FactoryFactoryMethod = 
                (protocol, wapLock) => new RelayHiRemoteControlMaster(protocol, wapLock, new ProtocolExceptionProtector());

        public RelayHiRemoteControlMasterFactory()
            : base(FactoryFactoryMethod)
        {
        }
        #region Implementation of IMasterProtocolFactory

        /// <summary>
        /// Reports this factory's protocol type as RelayHiRemoteControl.
        /// </summary>
        public override PtclTypes PtclType
        {
            get
            {
                return PtclTypes.RelayHiRemoteControl;
            }
        }

        #endregion
    }
}
