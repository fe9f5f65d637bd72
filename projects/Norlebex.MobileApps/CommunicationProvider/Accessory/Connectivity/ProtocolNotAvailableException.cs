using System;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity
{
    /// <summary>
    /// Indicates that a specific protocol is not available.
    /// </summary>
    public sealed class ProtocolNotAvailableException : Exception
    {
        #region constructors + destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProtocolNotAvailableException"/> class.
        /// </summary>
        public ProtocolNotAvailableException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProtocolNotAvailableException"/> class.
        /// </summary>
        /// <param name="type">Type of protocol that is not available.</param>
        public ProtocolNotAvailableException(Type type) : base(string.Empty)
        {
            // The message is empty; the protocol type is carried in the Type property instead.
            _type = Guard.ArgumentNotNull(type, "type");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProtocolNotAvailableException"/> class.
        /// </summary>
        /// <param name="type">Type of protocol that is not available.</param>
        /// <param name="innerException">The exception that is the cause of the current exception, or a null reference (<c>Nothing</c> in Visual Basic) if no inner exception is specified.</param>
        public ProtocolNotAvailableException(Type type, Exception innerException) : base(string.Empty, innerException)
        {
            _type = Guard.ArgumentNotNull(type, "type");
        }

        #endregion

        #region public/external properties

        /// <summary>
        /// Gets the type of protocol that is not available.
        /// </summary>
        public Type Type
        {
            get { return _type; }
        }

        #endregion

        #region private/internal fields

        /// <summary>
        /// Null only when the parameterless constructor was used.
        /// </summary>
        private readonly Type _type;

        #endregion
    }
}
