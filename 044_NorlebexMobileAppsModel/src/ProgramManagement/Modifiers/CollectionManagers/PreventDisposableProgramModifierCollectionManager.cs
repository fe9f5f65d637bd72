using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers
{
    /// <summary>
    /// This class acts as a proxy for another <see cref="IProgramModifierCollectionManager"/> and is intended to
    /// overlay an existing program modifier collection manager and ensure that it does not get disposed while it is
    /// wrapped by this class.
    /// </summary>
    /// <remarks>
    /// From time to time this behaviour was needed in the platform to ensure that a particular instance, which was
    /// shared between multiple classes, is not getting disposed until a certain phase is over.
    /// </remarks>
    public sealed class PreventDisposableProgramModifierCollectionManager : IPreventDisposableProgramModifierCollectionManager
    {
        /// <summary>
        /// This wrapper does not own the backing manager exclusively; it only defers the dispose
        /// call while disposing is disabled.
        /// </summary>
        private readonly IProgramModifierCollectionManagerInternal _backingProgramModifierCollectionManager;
        /// <summary>
        /// Set when Dispose arrives while disabled, so EnableDispose knows to forward it later.
        /// </summary>
        private bool _isDisposePending;
        private bool _isDisposeEnabled = true;

        public PreventDisposableProgramModifierCollectionManager(
            IProgramModifierCollectionManagerInternal programModifierCollectionManager)
        {
            _backingProgramModifierCollectionManager =
                Guard.ArgumentNotNull(programModifierCollectionManager, "programModifierCollectionManager");
        }

        /// <summary>
        /// Calls must alternate with EnableDispose; a second disable without an enable in between
        /// throws instead of nesting.
        /// </summary>
        public void DisableDispose()
        {
            if (!_isDisposeEnabled)
            {
                throw new InvalidOperationException("Disposing has already been disabled.");
            }

            _isDisposeEnabled = false;
        }

        /// <summary>
        /// Throws if disposing was never disabled, so enable and disable must be strictly paired.
        /// </summary>
        public void EnableDispose()
        {
            if (_isDisposeEnabled)
            {
                throw new InvalidOperationException("Disposing has already been enabled.");
            }

            _isDisposeEnabled = true;

            // If the disposing has been intercepted, post dispose the backing manager.
            if (_isDisposePending)
            {
                // The pending flag is not cleared here, so a later explicit Dispose disposes the
                // backing manager again.
                _backingProgramModifierCollectionManager.Dispose();
            }
        }

        public bool IsDiposingEnabled
        {
            get
            {
                return _isDisposeEnabled;
            }
        }

        /// <summary>
        /// While disabled, repeated Dispose calls collapse into a single deferred dispose.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposeEnabled)
            {
                // Wait until the disposing is enabled again. 
                _isDisposePending = true;
                return;
            }

            _isDisposePending = false;
            // When enabled, every call is forwarded, so disposing twice reaches the backing
            // manager twice.
            _backingProgramModifierCollectionManager.Dispose();
        }

        /// <see cref="IProgramModifierCollectionManager.HasProgramModifier{TProgramModifier}"/>
        public bool HasProgramModifier<TProgramModifier>(ActionSide actionSide)
            where TProgramModifier : class, IProgramModifier
        {
            return _backingProgramModifierCollectionManager.HasProgramModifier<TProgramModifier>(actionSide);
        }

        /// <see cref="IProgramModifierCollectionManager.ActionSide"/>
        public ActionSide ActionSide
        {
            get
            {
                return _backingProgramModifierCollectionManager.ActionSide;
            }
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
    }
}
