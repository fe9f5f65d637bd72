/*
 * Wraps an internal program modifier collection manager, forwards every query and state call to
 * it, and adds a switch that can hold back disposal. While disposal is disabled, Dispose only
 * records a pending request, and the later EnableDispose call disposes the wrapped manager at that
 * point. DisableDispose and EnableDispose must alternate: each throws InvalidOperationException if
 * the switch is already in the state it asks for. Disposal starts enabled, so an untouched wrapper
 * disposes immediately.
 */
using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers
{
    public sealed class PreventDisposableProgramModifierCollectionManager : 
        IPreventDisposableProgramModifierCollectionManager
    {
        #region Fields

        private readonly IProgramModifierCollectionManagerInternal _backingProgramModifierCollectionManager;

        /// <summary>
        /// Set when Dispose arrives while disposal is disabled. EnableDispose does not clear it; it
        /// is cleared only when Dispose next runs while disposal is enabled.
        /// </summary>
        private Boolean _isDisposePending;
        private Boolean _isDisposeEnabled = true;

        #endregion

        #region Constructors

        public PreventDisposableProgramModifierCollectionManager(IProgramModifierCollectionManagerInternal programModifierCollectionManager)
        {
            _backingProgramModifierCollectionManager = Guard.ArgumentNotNull(programModifierCollectionManager, "programModifierCollectionManager");
        }

        #endregion

        #region IPreventDisposableProgramModifierCollectionManager Members

        /// <summary>
        /// Example: DisableDispose, Dispose, Dispose, EnableDispose leaves the flag pending after
        /// both Dispose calls, and the wrapped manager is disposed once, inside EnableDispose.
        /// </summary>
        public void DisableDispose()
        {
            if (!_isDisposeEnabled)
            {
                throw new InvalidOperationException("Disposing has already been disabled.");
            }

            _isDisposeEnabled = false;
        }

        public void EnableDispose()
        {
            if (_isDisposeEnabled)
            {
                throw new InvalidOperationException("Disposing has already been enabled.");
            }

            _isDisposeEnabled = true;

            // A disposal requested during the disabled period is carried out here, as soon as
            // disposal is allowed again.
            if (_isDisposePending)
            {
                _backingProgramModifierCollectionManager.Dispose();
            }
        }

        public Boolean IsDiposingEnabled
        {
            get { return _isDisposeEnabled; }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// When disposal is enabled, every call forwards to the wrapped manager, so repeated calls
        /// dispose it repeatedly.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposeEnabled)
            {
                _isDisposePending = true;

                return;
            }
            _isDisposePending = false;

            _backingProgramModifierCollectionManager.Dispose();
        }

        #endregion

        #region IProgramModifierCollectionManager Members

        /// <summary>
        /// The members below forward unchanged to the wrapped manager and do not consult the
        /// disposal flags, so they still reach it while a disposal is pending.
        /// </summary>
        public Boolean HasProgramModifier<TProgramModifier>(ActionSide actionSide)
            where TProgramModifier : class, IProgramModifier
        {
            return _backingProgramModifierCollectionManager.HasProgramModifier<TProgramModifier>(actionSide);
        }

        public ActionSide ActionSide
        {
            get { return _backingProgramModifierCollectionManager.ActionSide; }
        }

        public TProgramModifier GetProgramModifier<TProgramModifier>(ActionSide actionSide)
            where TProgramModifier : class, IProgramModifier
        {
            return _backingProgramModifierCollectionManager.GetProgramModifier<TProgramModifier>(actionSide);
        }

        public TProgramModifier GetProgramModifier<TProgramModifier>()
            where TProgramModifier : class, IProgramModifier
        {
            return _backingProgramModifierCollectionManager.GetProgramModifier<TProgramModifier>();
        }

        public void ResetState()
        {
            _backingProgramModifierCollectionManager.ResetState();
        }

        public void KeepState()
        {
            _backingProgramModifierCollectionManager.KeepState();
        }

        #endregion
    }
}
