/*
 * Keeps the started flag shared by view models and enforces strict alternation: starting twice, or
 * stopping before a start, throws InvalidOperationException.
 */
using System;

namespace Norlebex.MobileApps.UserInterface.Common
{
    public abstract class ViewModelBase : IViewModel
    {
        private bool _isStarted;

        protected ViewModelBase()
        { }

        /// <summary>
        /// Overrides must call this base method for IsStarted to change, and ViewModelActivator
        /// decides whether to call Start or Stop from that flag.
        /// </summary>
        public virtual void Start()
        {
            EnsureIsStopped();

            _isStarted = true;
        }

        public virtual void Stop()
        {
            EnsureIsStarted();

            _isStarted = false;
        }

        public bool IsStarted
        {
            get { return _isStarted; }
        }

        private void EnsureIsStarted()
        {
            if (!_isStarted)
            {
                throw new InvalidOperationException("Unable to stop view model that hasn't been started.");
            }
        }

        private void EnsureIsStopped()
        {
            if (_isStarted)
            {
                throw new InvalidOperationException("Unable to start view model that has already been started.");
            }
        }
    }
}
