/*
 * Exception that carries the Type of a protocol that could not be made available. The constructors
 * taking a type reject null and pass an empty message to the base class.
 */
using System;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity
{
    public sealed class ProtocolNotAvailableException : Exception
    {
        private readonly Type _type;

        public ProtocolNotAvailableException()
        {
        }

        public ProtocolNotAvailableException(Type type)
            : base(string.Empty)
        {
            _type = Guard.ArgumentNotNull(type, "type");
        }

        public ProtocolNotAvailableException(Type type, Exception innerException)
            : base(string.Empty, innerException)
        {
            _type = Guard.ArgumentNotNull(type, "type");
        }

        /// <summary>
        /// Null only when the parameterless constructor was used.
        /// </summary>
        public Type Type
        {
            get { return _type; }
        }
    }
}
