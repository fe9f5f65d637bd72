/*
 * Carries a read's data with a success flag, a failure kind and a text description; the out
 * variance lets a result of a derived type pass as one of its base type.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.RcAppBlob
{
    public interface IRcAppBlobResult<out TData>
    {
        TData Data { get; }

        bool WasSuccessful { get; }

        RcAppBlobFailure RcAppBlobFailure { get; }

        string Description { get; }
    }

    public enum RcAppBlobFailure
    {
        Unknown,
        NotFitted,
        ApplicationUpgradeRequired,
        InvalidBlob
    }
}
