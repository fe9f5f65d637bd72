/*
 * Holds the single configuration value, the service endpoint, as a settable XML element so that
 * XmlSerializer can create it through the parameterless constructor.
 */
using System.Xml.Serialization;

namespace Norlebex.MobileApps.Web.Configuration.Serialization.DataTransfer
{
    public sealed class WebServiceConfiguration : IWebServiceConfiguration
    {
        #region Construction

        public WebServiceConfiguration()
        {
        }

        #endregion

        #region IWebServiceConfiguration

        [XmlElement(ElementName = "SupportVideoServiceEndpoint")]
        public string SupportVideoServiceEndpoint { get; set; }

        #endregion
    }
}
