/*
 * Lists the available providers and switches between them by type. ActiveProviderChanged
 * accompanies changes of ActiveProvider.
 */
using System;
using System.Collections.Generic;


namespace Norlebex.MobileApps.CommunicationProvider
{
    public interface ICommunicationProviderManager
    {
        IEnumerable<ICommunicationProviderDescriptor> AvailableProviders { get; }


        ICommunicationProviderDescriptor ActiveProvider { get; }


        void SetActiveProvider(CommunicationProviderType providerType);


        event EventHandler ActiveProviderChanged;
    }
}
