/*
 * Tracks whether the app has any visible activity by counting show and hide notifications, and
 * exposes the result as IsForeground, which raises PropertyChanged only when it flips. One shared
 * instance holds the count, so each ActivityHasBecomeVisible call should be paired with a later
 * ActivityHasBecomeInvisible call.
 */
using System;
using System.ComponentModel;
using Android.OS;
using System.Runtime.CompilerServices;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Core.App
{
    public sealed class ApplicationVisibilityProvider : INotifyPropertyChanged, Infrastructure.Environment.IApplicationVisibilityMonitor
    {
        // singleton instance
        private static readonly ApplicationVisibilityProvider _instance = new ApplicationVisibilityProvider();
        /// <summary>
        /// Current number of visible activities; for example, two shown and one hidden leaves 1, so
        /// the app stays foreground.
        /// </summary>
        private int _numberOfVisibleActivities;
        private bool _isForeground;

        ApplicationVisibilityProvider()
        {
            
        }

        public bool IsForeground
        {
            get { return _isForeground; }
            private set
            {
                // Skipping equal values means a second activity becoming visible raises no event.
                if (value != _isForeground)
                {
                    _isForeground = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged.Notify(this, propertyName);
        }

        internal void ActivityHasBecomeVisible()
        {
            _numberOfVisibleActivities++;
            UpdateForegroundState();
        }

        internal void ActivityHasBecomeInvisible()
        {
            // An unmatched hide while the count is zero throws here instead of driving the count
            // negative.
            if(!IsForeground) throw new InvalidOperationException("Activity has become invisible while app is completely backgrounded.");

            _numberOfVisibleActivities--;
            UpdateForegroundState();
        }

        private void UpdateForegroundState()
        {
            // A count going from 1 to 0 sets false and raises one notification.
            IsForeground = _numberOfVisibleActivities > 0;
        }

        public static ApplicationVisibilityProvider Instance => _instance;
    }
}
