/*
 * Ties a view model's start and stop to optional event registration callbacks: Start starts the
 * model and then registers events, and Stop stops it and then unregisters them. Both methods check
 * IsStarted first, so a repeated call is ignored instead of reaching the view model's own Start or
 * Stop a second time.
 */
using System;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.UserInterface.Common
{
    public sealed class ViewModelActivator
    {
        private readonly Action _registerEventsAction;
        private readonly Action _unregisterEventsAction;
        private readonly IViewModel _viewModel;

        /// <summary>
        /// Use this overload when there are no events to hook; both actions stay null and the
        /// null-conditional invokes skip them.
        /// </summary>
        public ViewModelActivator(IViewModel viewModel)
        {
            _viewModel = Guard.ArgumentNotNull(viewModel, nameof(viewModel));

            // The view model must still be stopped when the activator is built, so the activator
            // drives its whole start-stop cycle.
            if (_viewModel.IsStarted)
            {
                throw new InvalidOperationException(
                    "ViewModelActivator cannot be used if the view model has already been started!");
            }
        }

        public ViewModelActivator(IViewModel viewModel, Action registerEventsAction, Action unregisterEventsAction)
        {
            _viewModel = Guard.ArgumentNotNull(viewModel, nameof(viewModel));
            _registerEventsAction = Guard.ArgumentNotNull(registerEventsAction, nameof(registerEventsAction));
            _unregisterEventsAction = Guard.ArgumentNotNull(unregisterEventsAction, nameof(unregisterEventsAction));

            if (_viewModel.IsStarted)
            {
                throw new InvalidOperationException(
                    "ViewModelActivator cannot be used if the view model has already been started!");
            }
        }

        public void Start()
        {
            if (!_viewModel.IsStarted)
            {
                _viewModel.Start();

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
