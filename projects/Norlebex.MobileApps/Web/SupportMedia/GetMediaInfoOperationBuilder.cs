/*
 * Adds nothing but the Brand value, the constant BrandName; both constructor arguments go
 * unchanged to GetMediaInfoOperationBuilderBase.
 */
using Norlebex.MobileApps.Web.Configuration;

namespace Norlebex.MobileApps.Web.SupportMedia
{
    public sealed class GetMediaInfoOperationBuilder : GetMediaInfoOperationBuilderBase
    {
        private const string BrandName = "Norlebex";

        public GetMediaInfoOperationBuilder(IWebServiceConfigurationProvider webServiceConfigurationProvider, IGetMediaInfoOperationFactory operationFactory)
            : base(webServiceConfigurationProvider, operationFactory)
        {
        }

        /// <summary>
        /// Every read returns the same constant.
        /// </summary>
        protected override string Brand
        {
            get { return BrandName; }
        }
    }
}
