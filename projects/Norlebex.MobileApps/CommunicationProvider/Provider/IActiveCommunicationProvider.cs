/*
 * Exposes the currently active provider and announces when it is replaced.
 */
using System;


namespace Norlebex.MobileApps.CommunicationProvider.Provider
{
    public interface IActiveCommunicationProvider
    {
        ICommunicationProvider ActiveProvider { get; }


        event EventHandler ActiveProviderChanged;
    }
}
