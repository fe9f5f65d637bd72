/*
 * Defines an exception for fitting provider errors. Its three constructors forward the message and
 * inner exception to Exception, and the class is not sealed.
 */
using System;


namespace Norlebex.MobileApps.CommunicationProvider.Fitting
{
    public class FittingProviderException : Exception
    {
        #region Constructors

        public FittingProviderException()
        {
        }


        public FittingProviderException(string message)
            : base(message)
        {
        }


        public FittingProviderException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        #endregion
    }
}
