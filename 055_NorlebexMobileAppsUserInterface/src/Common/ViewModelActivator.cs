/*
 * Ties a view model's start and stop to optional event wiring: Start starts the model and then
 * runs the register action, and Stop stops it and then runs the unregister action. Both
 * constructors reject a model that is already started, and both methods check IsStarted first, so
 * repeated calls are no-ops instead of errors.
 */
using System;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.UserInterface.Common
{
    /// <summary>
    /// The view model activator starts and stops the view models.
    /// </summary>
    public sealed class ViewModelActivator
    {
        /// <summary>
        /// Both actions stay null when the single-argument constructor is used, which is why they
        /// are invoked with the null-conditional operator.
        /// </summary>
        private readonly Action _registerEventsAction;
        private readonly Action _unregisterEventsAction;
        private readonly IViewModel _viewModel;

        public ViewModelActivator(IViewModel viewModel)
        {
            _viewModel = Guard.ArgumentNotNull(viewModel, nameof(viewModel));

            if (_viewModel.IsStarted)
            {
                throw new InvalidOperationException("ViewModelActivator cannot be used if the view model has already been started!");
            }
        }

        public ViewModelActivator(IViewModel viewModel, Action registerEventsAction, Action unregisterEventsAction)
        {
            _viewModel = Guard.ArgumentNotNull(viewModel, nameof(viewModel));
            _registerEventsAction = Guard.ArgumentNotNull(registerEventsAction, nameof(registerEventsAction));
            _unregisterEventsAction = Guard.ArgumentNotNull(unregisterEventsAction, nameof(unregisterEventsAction));

            if (_viewModel.IsStarted)
            {
                throw new InvalidOperationException("ViewModelActivator cannot be used if the view model has already been started!");
            }
        }

        public void Start()
        {
            if (_viewModel.IsStarted == false)
            {
                _viewModel.Start();
                // Runs only after Start returns; if Start throws, no events are registered.
                _registerEventsAction?.Invoke();
            }
        }

        public void Stop()
        {
            if (_viewModel.IsStarted)
            {
                _viewModel.Stop();
                _unregisterEventsAction?.Invoke();
            }
        }
    }
}
