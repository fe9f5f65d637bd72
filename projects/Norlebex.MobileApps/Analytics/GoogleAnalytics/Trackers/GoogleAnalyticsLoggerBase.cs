/*
 * Adapts a Google Analytics tracker to the app's analytics logger and exposes the tracker's
 * settings as bindable properties. The constructor gets the settings for the logger type from the
 * provider, converts them to the Core form and has the factory build the tracker, which is kept
 * for the object's life. Logging calls pass through to that tracker, and setters write into its
 * configuration, raising PropertyChanged only when a value changes.
 */
namespace Norlebex.MobileApps.Analytics.GoogleAnalytics.Trackers
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Globalization;
	using Core.Common.Events;
	using Configuration;
	using Core;
	using Core.Analytics;

	public abstract class GoogleAnalyticsLoggerBase : Analytics.IAnalyticsLogger, IAnalyticsLoggerConfiguration, INotifyPropertyChanged
	{			
		private readonly AnalyticLoggerType _type;

		private readonly IGoogleAnalyticsTracker _tracker;
		private readonly IAnalyticsLogger _analyticsLogger;

		protected GoogleAnalyticsLoggerBase(AnalyticLoggerType type, IGoogleAnalyticsConfigurationProvider configurationProvider, IGoogleAnalyticsTrackerFactory trackerFactory, IAnalyticsLogger analyticsLogger)
		{
			_type = type.ArgumentIsDefined("type");
			trackerFactory.ArgumentNotNull("trackerFactory");
			configurationProvider.ArgumentNotNull("configurationProvider");
			// _analyticsLogger must be set before CreateTracker runs, because CreateTracker hands
			// this field to the factory; if the two lines were swapped, the factory would get
			// null.
			_analyticsLogger = analyticsLogger.ArgumentNotNull("analyticsLogger");

			_tracker = CreateTracker(type, configurationProvider, trackerFactory);
		}

		#region [IAnalyticsLoggerConfiguration]

		public bool Enable
		{
			get
			{
				return _tracker.Configuration.Enable;
			}
			set
			{
				// Returning early on an equal value means a write that changes nothing raises no
				// PropertyChanged, e.g. setting Enable to true when it is already true.
				if (_tracker.Configuration.Enable == value) return;

				_tracker.Configuration.Enable = value;

				PropertyChanged.Notify(this, "Enable");
			}
		}

		public long SessionTimeout
		{
			get
			{
				return _tracker.Configuration.SessionTimeout;
			}
			set
			{
				if (_tracker.Configuration.SessionTimeout == value) return;

				_tracker.Configuration.SessionTimeout = value;

				PropertyChanged.Notify(this, "SessionTimeout");
			}
		}
		public string Language
		{
			get
			{
				return _tracker.Configuration.Language;
			}
			set
			{
				if (_tracker.Configuration.Language == value) return;

				_tracker.Configuration.Language = value;

				PropertyChanged.Notify(this, "Language");
			}
		}
		public bool DispatchLocalHits
		{
			get
			{
				return _tracker.Configuration.DispatchLocalHits;
			}
			set
			{
				if (_tracker.Configuration.DispatchLocalHits == value) return;

				_tracker.Configuration.DispatchLocalHits = value;

				PropertyChanged.Notify(this, "DispatchLocalHits");
			}
		}
		public bool IsValid
		{
			get
			{
				return true;
			}
		}

		public AnalyticLoggerType Type
		{
			get
			{
				return _type;
			}
		}

		/// <summary>
		/// The logger is its own configuration, so the object returned here and this logger share
		/// the same state.
		/// </summary>
		public IAnalyticsLoggerConfiguration Configuration
		{
			get
			{
				return this;
			}
		}

		#endregion [IAnalyticsLoggerConfiguration]

		#region [IAnalyticsLogger]

		public void StartNewSession()
		{
			_tracker.StartNewSession(null);
		}

		public void LogScreen(string screenName, IReadOnlyDictionary<uint, string> customDimensions = null)
		{
			_tracker.LogScreen(screenName, customDimensions);
		}

		public void LogEvent(string category, string action, string label, long value, IReadOnlyDictionary<uint, string> customDimensions = null)
		{
			_tracker.LogEvent(category, action, label, value, customDimensions);
		}

		public void LogTiming(string category, string name, string label, long value, IReadOnlyDictionary<uint, string> customDimensions = null)
		{
			_tracker.LogTiming(category, name, label, value, customDimensions);
		}

		public void LogException(string description, Exception exception, IReadOnlyDictionary<uint, string> customDimensions = null)
		{
			// The tracker gets the exception only as text: the description joined with the stack
			// trace.
			_tracker.LogException(GenerateExceptionDescription(description, exception), customDimensions);
		}

		public void LogFatalException(string description, Exception exception, IReadOnlyDictionary<uint, string> customDimensions = null)
		{
			_tracker.LogFatalException(GenerateExceptionDescription(description, exception), customDimensions);
		}

		#endregion [IAnalyticsLogger]

		#region [INotifyPropertyChanged]

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion [INotifyPropertyChanged]

		#region [private]

		private IGoogleAnalyticsTracker CreateTracker(AnalyticLoggerType type, IGoogleAnalyticsConfigurationProvider configurationProvider, IGoogleAnalyticsTrackerFactory trackerFactory)
		{

			// The provider must hold a configuration for this type, since the result is used at
			// once without a null check.
			var configuration = configurationProvider.GetConfiguration(type);

			// Identifier is passed on its own because the Core settings hold only four values;
			// LogHits comes from the global settings, not from the tracker's.
			return trackerFactory.Create(configuration.Identifier, ToConfiguration(configuration), _analyticsLogger, configurationProvider.GlobalConfiguration.LogHits);
		}

		private string GenerateExceptionDescription(string description, Exception exception)
		{
			// exception must not be null, since its StackTrace is read. With description "Save
			// failed" the result is "Description: Save failed StackTrace: " followed by the trace,
			// which is empty for an exception that was never thrown.
			return string.Format(CultureInfo.InvariantCulture, "Description: {0} StackTrace: {1}", description, exception.StackTrace);
		}

		private Core.Analytics.IGoogleAnalyticsTrackerConfiguration ToConfiguration(GoogleAnalytics.Configuration.IGoogleAnalyticsTrackerConfiguration configuration)
		{
			// Copies the four settings of this tracker into a new Core configuration object; Type
			// and Identifier are not part of it.
			return new GoogleAnalyticsTrackerConfiguration(configuration.EnabledByDefault, configuration.SessionTimeout, configuration.Language, configuration.DispatchLocalHits);
		}


		#endregion [private]

	}
}
