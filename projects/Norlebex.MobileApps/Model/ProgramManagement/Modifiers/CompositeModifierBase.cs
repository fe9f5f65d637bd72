using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Common.Modifiers;

#region Usings



#endregion

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    /// <summary>
    /// Base class for modifiers composed of several modifiers.
    /// </summary>
    /// <remarks>
    /// The composite modifier is available if all its modifiers are available.
    /// The composite modifier has an error if one of its modifiers has an error.
    /// </remarks>
    public abstract class CompositeModifierBase : IModifier
    {
        #region Private Fields

        /// <summary>
        /// This list stays null when the parameterless constructor is used, and is set only by the
        /// params constructor.
        /// </summary>
        private readonly List<IModifier> _modifiers;
        private bool _isAvailable;
        private bool _disposed;
        private ModifierErrorStates _errorState;

        #endregion

        #region CTOR

        /// <summary>
        /// Empty constructor for deriving classes utilizing explicitly typed modifiers
        /// (and therefore implementing the protected <see cref="CompositeModifierBase()"/> constructor for typed modifiers).
        /// </summary>
        protected CompositeModifierBase()
        {
        }

        /// <summary>
        /// Constructor with modifiers to compose from.
        /// </summary>
        /// <param name="modifiers">List of modifiers.</param>
        protected CompositeModifierBase(params IModifier[] modifiers)
        {
            Guard.ArgumentNotNull(modifiers, "modifiers");
            // Any null entry is rejected up front, because the state setup and event wiring below
            // call into every modifier.
            if (modifiers.Any(m => m == null))
            {
                throw new ArgumentException("A composite modifier can not contain any null modifiers");
            }

            // An empty list is rejected. Otherwise All() would report an empty composite as
            // available.
            if (modifiers.Length == 0)
            {
                throw new ArgumentException("At least one modifier is required for a composite modifier.");
            }

            // The array is copied into a new list, so changing the caller's array later does not
            // change which modifiers are composed.
            _modifiers = new List<IModifier>(modifiers);

            // The state is computed before the event handlers are attached. A child change that
            // fires during setup therefore does not reach this instance.
            InitializeState();
        }

        #endregion

        #region IModifier<TData> Members

        /// <see cref="IModifier{TData}.ResetState" />
        public void ResetState()
        {
            ResetModifiers();
        }

        /// <summary>
        /// Disposes this instance and releases resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <see cref="IModifier{TData}.IsAvailable" />
        public bool IsAvailable
        {
            get
            {
                return _isAvailable;
            }
            private set
            {
                // ChangeAndNotify is given the backing field and the new value, and the event
                // carries the new availability.
                IsAvailableChanged.ChangeAndNotify(ref _isAvailable, value, this, new EventArgs<bool>(value));
            }
        }

        /// <see cref="IModifier{TData}.IsAvailableChanged" />
        public event EventHandler<EventArgs<bool>> IsAvailableChanged;

        /// <see cref="IModifier{TData}.ErrorState" />
        public ModifierErrorStates ErrorState
        {
            get
            {
                return _errorState;
            }
            private set
            {
                ErrorStateChanged.ChangeAndNotify(ref _errorState, value, this, new EventArgs<ModifierErrorStates>(value));
            }
        }

        /// <see cref="IModifier{TData}.ErrorStateChanged" />
        public event EventHandler<EventArgs<ModifierErrorStates>> ErrorStateChanged;

        /// <see cref="IModifier{TData}.ModifierUpdated" />
        public event EventHandler ModifierUpdated;

        #endregion

        #region Virtual methods

        /// <summary>
        /// Derived classes may override this method to implemented their own dispose logic.
        /// The default implementation disposes the managed modifiers.
        /// </summary>
        /// <param name="disposing"><c>True</c> to dispose resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls to Dispose return here, so the modifiers are disposed at most once.
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                // The child modifiers are owned by the composite, so disposing it also disposes
                // them.
                DisposeModifiers();
            }

            _disposed = true;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Notifies this modifier has been updated.
        /// </summary>
        protected void NotifyModifierUpdated()
        {
            ModifierUpdated.Notify(this, EventArgs.Empty);
        }

        #endregion

        #region Private Methods

        private void InitializeState()
        {
            // The composite is available only when every child modifier is available.
            IsAvailable = AreAllModifiersAvailable();
            UpdateErrorState();
            RegisterForEvents();
        }

        private bool AreAllModifiersAvailable()
        {
            return _modifiers.All(m => m.IsAvailable);
        }

        private void UpdateErrorState()
        {
            // The error flags of all children are combined with a bitwise OR, starting from the
            // default value. For example, one child with flag A and another with flag B give A |
            // B.
            ErrorState = _modifiers.Aggregate(default(ModifierErrorStates), (current, modifier) => current | modifier.ErrorState);
        }

        private void RegisterForEvents()
        {
            foreach (var modifier in _modifiers)
            {
                modifier.IsAvailableChanged += OnIsAvailableChanged;
                modifier.ErrorStateChanged += OnErrorStateChanged;
            }
        }

        private void DisposeModifiers()
        {
            if (_modifiers == null)
            {
                return;
            }

            foreach (var modifier in _modifiers)
            {
                modifier.IsAvailableChanged -= OnIsAvailableChanged;
                modifier.Dispose();
            }
        }

        /// <summary>
        /// The reset is passed on to every child in list order, so ResetState has no logic of its
        /// own.
        /// </summary>
        private void ResetModifiers()
        {
            if (_modifiers == null)
            {
                return;
            }

            foreach (var modifier in _modifiers)
            {
                modifier.ResetState();
            }
        }

        #endregion

        #region Event Handler

        private void OnIsAvailableChanged(object sender, EventArgs<bool> e)
        {
            // Availability is recomputed from all children rather than taken from the event, so a
            // single child turning available does not make the composite available while another
            // child is still unavailable.
            IsAvailable = AreAllModifiersAvailable();
        }

        private void OnErrorStateChanged(object sender, EventArgs<ModifierErrorStates> e)
        {
            // The error state is rebuilt from all children, so a flag clears only once no child
            // reports it.
            UpdateErrorState();
        }

        #endregion
    }
}
