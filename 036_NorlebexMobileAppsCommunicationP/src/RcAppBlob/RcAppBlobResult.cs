/*
 * Immutable success-or-failure result built only through the two factory methods. A success holds
 * the data and sets WasSuccessful to true. A failure holds a defined failure value and a
 * description and sets it to false.
 */
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.RcAppBlob
{
    public sealed class RcAppBlobResult<TData> : IRcAppBlobResult<TData>
    {
        private readonly TData _data;
        private readonly bool _wasSuccessful;
        private readonly RcAppBlobFailure _rcAppBlobFailure;
        private readonly string _description;

        private RcAppBlobResult(TData data)
        {
            // A success leaves RcAppBlobFailure at its default value and Description null; data
            // itself may be null.
            _data = data;
            _wasSuccessful = true;
        }

        private RcAppBlobResult(RcAppBlobFailure rcAppBlobFailure, string description)
        {
            // A failure leaves Data at default(TData), so callers need WasSuccessful to tell the
            // two apart.
            _rcAppBlobFailure = Guard.ArgumentIsDefined(rcAppBlobFailure, "rcAppBlobFailure");
            _description = description;
            _wasSuccessful = false;
        }

        public static RcAppBlobResult<TData> CreateSuccess(TData data)
        {
            return new RcAppBlobResult<TData>(data);
        }

        public static RcAppBlobResult<TData> CreateFailure(RcAppBlobFailure rcAppBlobFailure, string description)
        {
            Guard.ArgumentIsDefined(rcAppBlobFailure, "rcAppBlobFailure");
            // The private constructor checks only the enum, so this is the only place a null
            // description is rejected.
            Guard.ArgumentNotNull(description, "description");

            return new RcAppBlobResult<TData>(rcAppBlobFailure, description);
        }

        public TData Data
        {
            get { return _data; }
        }

        public bool WasSuccessful
        {
            get { return _wasSuccessful; }
        }

        public RcAppBlobFailure RcAppBlobFailure
        {
            get { return _rcAppBlobFailure; }
        }

        public string Description
        {
            get { return _description; }
        }
    }
}
