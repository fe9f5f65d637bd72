namespace Norlebex.MobileApps.Web.SupportMedia
{
    using System;

    /// <summary>
    /// Factory for the <see cref="GetMediaInfoOperation"/>
    /// </summary>
    public interface IGetMediaInfoOperationFactory
    {
        /// <summary>
        /// Creates the get media info operation
        /// </summary>
        /// <param name="requestUri">The request URI</param>
        /// <returns>The <see cref="GetMediaInfoOperation"/> instance</returns>
        GetMediaInfoOperation CreateGetMediaInfoOperation(Uri requestUri);
    }
}
