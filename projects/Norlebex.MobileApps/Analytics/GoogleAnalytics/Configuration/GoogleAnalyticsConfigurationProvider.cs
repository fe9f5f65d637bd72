/*
 * Loads the analytics configuration once, in the constructor. It reads the serialized text from
 * the resource provider, deserializes it with the given serializer, and validates it. Validation
 * requires at least one tracker, unique identifiers and unique types. The result is then kept for
 * lookups of tracker settings by logger type. Any deserialization or validation failure throws
 * InvalidOperationException out of the constructor, so an instance only exists with a
 * configuration that passed these checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Norlebex.MobileApps.Analytics.GoogleAnalytics.Configuration.Serialization;
using Norlebex.MobileApps.Resource.Configuration.Analytics;

namespace Norlebex.MobileApps.Analytics.GoogleAnalytics.Configuration
{
    public sealed class GoogleAnalyticsConfigurationProvider : IGoogleAnalyticsConfigurationProvider
    {
        private readonly IGoogleAnalyticsConfiguration _configuration;

        public GoogleAnalyticsConfigurationProvider(
            IAnalyticsConfigurationResourceProvider analyticsResourceProvider,
            IGoogleAnalyticsConfigurationSerializer analyticsConfigurationSerializer)
        {
            Core.Guard.ArgumentNotNull(analyticsResourceProvider, "analyticsResourceProvider");
            Core.Guard.ArgumentNotNull(analyticsConfigurationSerializer, "analyticsConfigurationSerializer");

            // Done eagerly so that a bad configuration fails when the provider is built, not on
            // first use.
            _configuration = DeserializeAndValidateConfiguration(
                analyticsResourceProvider.SerializedAnalyticsConfiguration, analyticsConfigurationSerializer);
        }

        public IGoogleAnalyticsGlobalConfiguration GlobalConfiguration
        {
            get { return _configuration.GlobalConfiguration; }
        }

        public bool HasConfigurationForTracker(AnalyticLoggerType type)
        {
            // Use this before GetConfiguration to avoid the exception it throws for a missing
            // type.
            return _configuration.TrackerConfigurations.Any(t => t.Type == type);
        }

        public IGoogleAnalyticsTrackerConfiguration GetConfiguration(AnalyticLoggerType type)
        {
            // Type uniqueness is validated at construction, so at most one configuration can
            // match.
            var configuration = _configuration.TrackerConfigurations.FirstOrDefault(t => t.Type == type);

            if (configuration == null)
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture, "No configuration provided for tracker of type '{0}'.", type));
            }

            return configuration;
        }

        private IGoogleAnalyticsConfiguration DeserializeAndValidateConfiguration(string serializedAnalyticsConfiguration,
                                                                                  IGoogleAnalyticsConfigurationSerializer analyticsConfigurationSerializer)
        {
            var configuration = DeserializeConfiguration(serializedAnalyticsConfiguration, analyticsConfigurationSerializer);
            EnsureValidConfiguration(configuration);

            return configuration;
        }

        private IGoogleAnalyticsConfiguration DeserializeConfiguration(string serializedAnalyticsConfiguration,
                                                                       IGoogleAnalyticsConfigurationSerializer analyticsConfigurationSerializer)
        {
            IGoogleAnalyticsConfiguration configuration;
            // The serializer reports failure through its return value, and this method turns that
            // into an exception.
            if (!analyticsConfigurationSerializer.TryDeserialize(serializedAnalyticsConfiguration, out configuration))
            {
                throw new InvalidOperationException(
                    "Unable to deserialize configuration, verify XML file has valid data only.");
            }
            return configuration;
        }

        private void EnsureValidConfiguration(IGoogleAnalyticsConfiguration configuration)
        {
            // An empty tracker list is rejected; if the configuration omits disabled entries from
            // this sequence, a file whose trackers are all disabled fails here too.
            if (!configuration.TrackerConfigurations.Any())
            {
                throw new InvalidOperationException("Expected to find at least one tracker configuration, found none.");
            }

            // Identifier is checked independently of Type, so two trackers with different types
            // but the same identifier still fail.
            if (!IsUnique(configuration.TrackerConfigurations, t => t.Identifier))
            {
                throw new InvalidOperationException(
                    "Found multiple tracker configurations with the same identifier, identifiers must be unique.");
            }

            if (!IsUnique(configuration.TrackerConfigurations, t => t.Type))
            {
                throw new InvalidOperationException(
                    "Found multiple tracker configurations with the same type, trackers must a unique type.");
            }
        }

        /// <summary>
        /// Groups by the selected key and returns true only when every group has exactly one
        /// element. For example, identifiers A, B, A form groups of 2 and 1, so the result is
        /// false. An empty sequence yields true, but EnsureValidConfiguration rejects that case
        /// first.
        /// </summary>
        private bool IsUnique<TProperty>(
            IEnumerable<IGoogleAnalyticsTrackerConfiguration> trackerConfigurations,
            Func<IGoogleAnalyticsTrackerConfiguration, TProperty> propertySelector)
        {
            return trackerConfigurations
                .GroupBy(propertySelector)
                .All(g => g.Count() == 1);
        }
    }
}
