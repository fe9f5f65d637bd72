/*
 * Tracks whether a view model is running and enforces strict alternation: starting twice, or
 * stopping while not started, throws InvalidOperationException. Overrides of Start and Stop need
 * to call the base method so the flag and these checks stay in effect.
 */
using System;

namespace Norlebex.MobileApps.UserInterface.Common
{
    /// <summary>
    /// Base view model class containing fundamental functionality of a view model.
    /// </summary>
    public abstract class ViewModelBase : IViewModel
    {
        private bool _isStarted;

        protected ViewModelBase()
        {
        }

        /// <summary>
        /// The flag is set only after the check, so a rejected second Start leaves the state
        /// unchanged.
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
            get { return this._isStarted; }
        }

        private void EnsureIsStarted()
        {
            if (!this._isStarted)
            {
                throw new InvalidOperationException("Unable to stop view model that hasn't been started.");
            }
        }

        private void EnsureIsStopped()
        {
            if (this._isStarted)
            {
                throw new InvalidOperationException("Unable to start view model that has already been started.");
            }
        }
    }
}
