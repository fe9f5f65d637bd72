// Stand-in for Google Play Services Analytics (Android.Gms.Analytics): hits are built as in the real library and
// recorded in memory (AndroidHost.AnalyticsHits); nothing is sent.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;

namespace Android.Gms.Analytics
{
    public interface ILogger : Android.Runtime.IJavaObject
    {
        int LogLevel { get; set; }
    }

    public sealed class GoogleAnalytics : Java.Lang.Object
    {
        private static readonly object Gate = new object();
        private static readonly List<IDictionary<string, string>> Hits = new List<IDictionary<string, string>>();
        private static GoogleAnalytics _instance;

        private GoogleAnalytics()
        {
        }

        internal static IReadOnlyList<IDictionary<string, string>> SentHits
        {
            get
            {
                lock (Gate)
                {
                    return Hits.ToList();
                }
            }
        }

        internal static void ClearHits()
        {
            lock (Gate)
            {
                Hits.Clear();
            }
        }

        public bool AppOptOut { get; set; }

        public bool IsDryRunEnabled { get; private set; }

        public ILogger Logger { get; } = new LoggerImpl();

        internal int LocalDispatchPeriod { get; private set; } = 1800;

        /// <summary>
        /// The context is ignored in this stub, so every caller gets the same shared instance.
        /// </summary>
        public static GoogleAnalytics GetInstance(Context context)
        {
            lock (Gate)
            {
                return _instance ?? (_instance = new GoogleAnalytics());
            }
        }

        /// <summary>
        /// Only stored in this stub; Record does not check it, so hits are still recorded in
        /// dry-run mode, whereas the real library builds hits without sending them.
        /// </summary>
        public void SetDryRun(bool dryRun) => IsDryRunEnabled = dryRun;

        public void SetLocalDispatchPeriod(int dispatchPeriodInSeconds) => LocalDispatchPeriod = dispatchPeriodInSeconds;

        public Tracker NewTracker(string trackingId) => new Tracker(this, trackingId);

        /// <summary>
        /// Empty in this stub, since hits are recorded as soon as Send is called and nothing is
        /// queued.
        /// </summary>
        public void DispatchLocalHits()
        {
        }

        // Opted-out apps send nothing, as with the real library.
        internal void Record(IDictionary<string, string> hit)
        {
            if (AppOptOut)
            {
                return;
            }

            lock (Gate)
            {
                Hits.Add(hit);
            }
        }

        private sealed class LoggerImpl : Java.Lang.Object, ILogger
        {
            public int LogLevel { get; set; } = 2;
        }
    }

    public class Tracker : Java.Lang.Object
    {
        private readonly GoogleAnalytics _analytics;
        private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>();

        internal Tracker(GoogleAnalytics analytics, string trackingId)
        {
            _analytics = analytics;
            _parameters["&tid"] = trackingId;
        }

        /// <summary>
        /// The timeout is ignored in this stub; the real tracker uses it to decide when a new
        /// session starts.
        /// </summary>
        public void SetSessionTimeout(long sessionTimeout)
        {
        }

        public void SetLanguage(string language) => Set("&ul", language);

        public void SetScreenName(string screenName) => Set("&cd", screenName);

        public void SetAnonymizeIp(bool anonymize) => Set("&aip", anonymize ? "1" : null);

        public void Send(IDictionary<string, string> @params)
        {
            var hit = new Dictionary<string, string>(_parameters);
            foreach (var parameter in @params)
            {
                hit[parameter.Key] = parameter.Value;
            }

            _analytics.Record(hit);
        }

        private void Set(string key, string value)
        {
            if (value == null)
            {
                _parameters.Remove(key);
            }
            else
            {
                _parameters[key] = value;
            }
        }
    }

    public class HitBuilders : Java.Lang.Object
    {
        public class HitBuilder : Java.Lang.Object
        {
            private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>();

            internal HitBuilder(string hitType)
            {
                Set("&t", hitType);
            }

            public HitBuilder SetCustomDimension(int index, string dimension)
            {
                Set("&cd" + index.ToString(CultureInfo.InvariantCulture), dimension);
                return this;
            }

            public IDictionary<string, string> Build() => new Dictionary<string, string>(_parameters);

            internal void Set(string key, string value)
            {
                if (value != null)
                {
                    _parameters[key] = value;
                }
            }
        }

        public class ScreenViewBuilder : HitBuilder
        {
            public ScreenViewBuilder() : base("screenview")
            {
            }

            public ScreenViewBuilder SetNewSession()
            {
                Set("&sc", "start");
                return this;
            }
        }

        public class EventBuilder : HitBuilder
        {
            public EventBuilder() : base("event")
            {
            }

            public EventBuilder SetCategory(string category)
            {
                Set("&ec", category);
                return this;
            }

            public EventBuilder SetAction(string action)
            {
                Set("&ea", action);
                return this;
            }

            public EventBuilder SetLabel(string label)
            {
                Set("&el", label);
                return this;
            }

            public EventBuilder SetValue(long value)
            {
                Set("&ev", value.ToString(CultureInfo.InvariantCulture));
                return this;
            }
        }

        public class ExceptionBuilder : HitBuilder
        {
            public ExceptionBuilder() : base("exception")
            {
            }

            public ExceptionBuilder SetDescription(string description)
            {
                Set("&exd", description);
                return this;
            }

            public ExceptionBuilder SetFatal(bool fatal)
            {
                Set("&exf", fatal ? "1" : "0");
                return this;
            }
        }

        public class TimingBuilder : HitBuilder
        {
            public TimingBuilder() : base("timing")
            {
            }

            public TimingBuilder SetCategory(string category)
            {
                Set("&utc", category);
                return this;
            }

            public TimingBuilder SetVariable(string variable)
            {
                Set("&utv", variable);
                return this;
            }

            public TimingBuilder SetLabel(string label)
            {
                Set("&utl", label);
                return this;
            }

            public TimingBuilder SetValue(long value)
            {
                Set("&utt", value.ToString(CultureInfo.InvariantCulture));
                return this;
            }
        }
    }
}
