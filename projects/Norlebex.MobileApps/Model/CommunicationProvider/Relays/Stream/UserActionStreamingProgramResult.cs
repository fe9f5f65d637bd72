using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream
{
    /// <summary>
    ///     Represents the result of an initiated streaming program.
    /// </summary>
    public sealed class UserActionStreamingProgramResult
    {
        /// <summary>
        /// Both fields are set once in the constructor, so a result cannot change after it has been
        /// raised to listeners.
        /// </summary>
        private readonly byte _identifier;
        private readonly UserActionStatus _status;

        /// <summary>
        ///     Initializes an instance of the <see cref="UserActionStreamingProgramResult" /> type.
        /// </summary>
        public UserActionStreamingProgramResult(byte identifier, UserActionStatus userActionStatus)
        {
            _identifier = identifier;
            // Guard rejects any value that is not a defined UserActionStatus member. The
            // identifier has no such check, so any byte, including 0, is accepted.
            _status = Guard.ArgumentIsDefined(userActionStatus, "userActionStatus");
        }

        /// <summary>
        ///     The identifier of the streaming program.
        /// </summary>
        public byte Identifier
        {
            get { return _identifier; }
        }

        /// <summary>
        ///     The status of the streaming program.
        /// </summary>
        public UserActionStatus Status
        {
            get { return _status; }
        }
    }
}
