using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.RcAppBlob
{
    /// <summary>
    /// Contains the data of a successful GetRcAppBlobRequest or provides Failure information in case it was not successful.
    /// </summary>
    public sealed class RcAppBlobResult<TData> : IRcAppBlobResult<TData>
    {
        #region private/internal methods

        /// <summary>
        /// Constructors are private so results are only made through CreateSuccess or
        /// CreateFailure, which keeps WasSuccessful consistent with the other fields.
        /// </summary>
        private RcAppBlobResult(TData data)
        {
            // Data may be null or default; a successful result is not required to carry a value.
            _data = data;
            _wasSuccessful = true;
        }

        private RcAppBlobResult(RcAppBlobFailure rcAppBlobFailure, string description)
        {
            // Only defined enum values are accepted. On success this field keeps the enum's
            // default value, so callers must check WasSuccessful before reading it.
            _rcAppBlobFailure = Guard.ArgumentIsDefined(rcAppBlobFailure, "rcAppBlobFailure");
            _description = description;
            _wasSuccessful = false;
        }

        #endregion

        #region static methods

        /// <summary>
        /// Creates new instance of the <see cref="RcAppBlobResult{TData}"/> class representing success.
        /// </summary>
        /// <param name="data">Result of the GetRcAppBlobRequest.</param>
        /// <returns>New instance of the <see cref="RcAppBlobResult{TData}"/> class.</returns>
        public static RcAppBlobResult<TData> CreateSuccess(TData data)
        {
            return new RcAppBlobResult<TData>(data);
        }

        /// <summary>
        /// Creates new instance of the <see cref="RcAppBlobResult{TData}"/> class representing failure.
        /// </summary>
        /// <param name="rcAppBlobFailure">Failure value from <see cref="RcAppBlobFailure"></see> enumeration.</param>
        /// <param name="description">Description of the failure.</param>
        /// <returns>New instance of the <see cref="RcAppBlobResult{TData}"/> class.</returns>
        public static RcAppBlobResult<TData> CreateFailure(RcAppBlobFailure rcAppBlobFailure, string description)
        {
            // Both arguments are checked here, so a failure result always has a defined failure
            // value and a non-null description.
            Guard.ArgumentIsDefined(rcAppBlobFailure, "rcAppBlobFailure");
            Guard.ArgumentNotNull(description, "description");

            return new RcAppBlobResult<TData>(rcAppBlobFailure, description);
        }

        #endregion

        #region public/external properties

        /// <summary>
        /// Result of the GetRcAppBlobRequest. Available only when call was successful.
        /// </summary>
        public TData Data
        {
            get
            {
                // Returns default(TData) on a failed result.
                return _data;
            }
        }

        /// <summary>
        /// Indication if the call was successful.
        /// </summary>
        public bool WasSuccessful
        {
            get
            {
                return _wasSuccessful;
            }
        }

        /// <summary>
        /// Specifies the error that occured when making the GetRcAppBlobRequest. Available only when call failed (<see cref="WasSuccessful"/> is false).
        /// </summary>
        public RcAppBlobFailure RcAppBlobFailure
        {
            get
            {
                return _rcAppBlobFailure;
            }
        }

        /// <summary>
        /// Description of the problem that happened for a more detailed description of the error specified in the <see cref="RcAppBlobFailure"/> property. Available only when call failed (<see cref="WasSuccessful"/> is false).
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
        }

        #endregion

        #region private/internal fields

        private readonly bool _wasSuccessful;
        private readonly TData _data;
        private readonly RcAppBlobFailure _rcAppBlobFailure;
        private readonly string _description;

        #endregion
    }
}
