/*
 * Collects query parameters in a dictionary and builds a request URI from the configured service
 * endpoint, the subclass's OperationName and those parameters. Subclasses add or remove parameters
 * and then call GetRequestUri. The dictionary keeps its entries across builds until ClearValues
 * empties it, so a reused instance still carries earlier parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Web.Configuration;

namespace Norlebex.MobileApps.Web.Common
{
    public abstract class WebOperationBuilderBase : IWebOperationBuilder
    {
        private const string ParameterDelimeter = "&";
        private const string ParameterKeyValueDelimeter = "=";
        private const string OperationTrailingCharacter = "?";

        private readonly IWebServiceConfigurationProvider _webServiceConfigurationProvider;

        /// <summary>
        /// Keys are unique, so AddParameter with an existing key throws ArgumentException from
        /// Dictionary.Add, and RemoveParameter with a missing key does nothing.
        /// </summary>
        private readonly Dictionary<string, string> _parameterDictionary = new Dictionary<string, string>();

        protected WebOperationBuilderBase(IWebServiceConfigurationProvider webServiceConfigurationProvider)
        {
            _webServiceConfigurationProvider = webServiceConfigurationProvider.ArgumentNotNull("webServiceConfigurationProvider");
        }

        protected abstract string OperationName { get; }

        protected void AddParameter(string key, string value)
        {
            _parameterDictionary.Add(key, value);
        }

        protected void RemoveParameter(string key)
        {
            _parameterDictionary.Remove(key);
        }

        protected Uri GetRequestUri()
        {
            string baseUriString = _webServiceConfigurationProvider.WebServiceConfiguration.SupportVideoServiceEndpoint;
            // Endpoint and operation name are joined with no separator, so any slash must already
            // be in one of them; for example, an endpoint ending in "/" followed by "media" gives
            // ".../media".
            string requestUriString = baseUriString + OperationName;

            if (_parameterDictionary.Any())
            {
                // Keys and values are appended as given, with no URL encoding, and Dictionary
                // enumeration order is not specified; for example, a=1 and b=2 give "?a=1&b=2" in
                // some order.
                requestUriString += OperationTrailingCharacter + string.Join(ParameterDelimeter, GetParameterChunks());
            }

            // The Uri constructor throws UriFormatException if the joined string is not a valid
            // absolute URI.
            return new Uri(requestUriString);
        }

        protected void LogParameters()
        {
            // Pairs are logged with ", " between them rather than the "&" used in the URI, and the
            // URI itself is not touched.
            string parameters = string.Join(", ", _parameterDictionary.Select(pair => pair.Key + ParameterKeyValueDelimeter + pair.Value));
            LogService.Log(this, LogSeverity.Info, "Built web request with parameters: {0}", parameters);
        }

        public void ClearValues()
        {
            _parameterDictionary.Clear();
        }

        private IEnumerable<string> GetParameterChunks()
        {
            return _parameterDictionary.Select(parameterPair => parameterPair.Key + ParameterKeyValueDelimeter + parameterPair.Value);
        }
    }
}
