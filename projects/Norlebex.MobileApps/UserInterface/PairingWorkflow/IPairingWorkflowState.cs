namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
#if __IOS__ || __ANDROID__
    using System.Runtime.Serialization;
    using Norlebex.MobileApps.Model.Common.Serialization;
#endif

#if __IOS__ || __ANDROID__
    [DataContractAttribute]
    [ForwardDeclaredType]
#endif
    public enum PairingResult
    {
        // Dummy entry to make all other values non-zero.
        Unknown,

        Connected,
        PairingFailed,
        NotFitted,
        InvalidFitting,
        ApplicationUpgradeRequired,
        UnknownConnectionFailure,
        LegacyDevice
    }

#if __IOS__ || __ANDROID__
    [DataContractAttribute]
    [ForwardDeclaredType]
#endif
    public enum AccessoryDiscoveryTimeOutAction
    {
        DemoMode,
        Retry,
        EnableDemo = DemoMode,
        RestartSearch = Retry
    }

    public interface IPairingWorkflowState
    {
        void StartWorkflow();

        bool IsWorkflowInProgress { get; }

        void EndWorkflow();
    }
}
