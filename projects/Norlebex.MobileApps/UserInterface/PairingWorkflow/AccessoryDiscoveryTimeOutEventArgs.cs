/*
 * Event data naming which AccessoryDiscoveryTimeOutAction to take after accessory discovery times
 * out; the action is fixed at construction.
 */
using System;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    public class AccessoryDiscoveryTimeOutEventArgs : EventArgs
    {
        public AccessoryDiscoveryTimeOutEventArgs(AccessoryDiscoveryTimeOutAction timeoutAction)
        {
            TimeOutAction = timeoutAction;
        }

        public AccessoryDiscoveryTimeOutAction TimeOutAction { get; private set; }
    }
}
