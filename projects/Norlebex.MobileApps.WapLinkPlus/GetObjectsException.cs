
/*
 * Carries a GetObjectsErrorCode alongside the usual WapLinkPlusException message and inner
 * exception, so callers can branch on the code rather than parse text.
 */
namespace Norlebex.MobileApps.WapLinkPlus
{
    public sealed class GetObjectsException : WapLinkPlusException
    {
        private readonly GetObjectsErrorCode _getObjectErrorCode;

        /// <summary>
        /// Leaves the message to the base class's parameterless constructor and keeps only the
        /// error code.
        /// </summary>
        public GetObjectsException(GetObjectsErrorCode getObjectErrorCode)
        {
            _getObjectErrorCode = getObjectErrorCode;
        }

        public GetObjectsException(string message, GetObjectsErrorCode getObjectErrorCode) : base(message)
        {
            _getObjectErrorCode = getObjectErrorCode;
        }

        public GetObjectsException(string message, System.Exception innerException, GetObjectsErrorCode getObjectErrorCode) : base(message, innerException)
        {
            _getObjectErrorCode = getObjectErrorCode;
        }

        public GetObjectsErrorCode GetObjectsErrorCode
        {
            get { return _getObjectErrorCode; }
        }
    }
}
