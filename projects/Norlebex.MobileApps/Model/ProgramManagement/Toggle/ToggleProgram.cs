/*
 * Wraps a fitted toggle program together with a manager of its program modifiers, passing modifier
 * lookups, state reset and keep, and disposal straight to that manager. The id-only constructor
 * builds a placeholder that carries just a toggle id and cannot be made active. The fitted-program
 * constructor takes its id and descriptor data from the fitted program. Activation state lives in
 * the inherited IsActive, which SetActive and SetInactive change while reporting whether anything
 * changed.
 */
using System.Globalization;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers;

namespace Norlebex.MobileApps.Model.ProgramManagement.Toggle
{
    public sealed class ToggleProgram : ToggleProgramDescriptor, IToggleProgram
    {
        private readonly IProgramModifierCollectionManager _programModifierCollectionManager;
        private readonly ProgramToggleId _programToggleId;
        /// <summary>
        /// True for the placeholder built from an id alone; SetActive checks it and refuses to
        /// activate that program.
        /// </summary>
        private readonly bool _isNullInstance;

        public ToggleProgram(ProgramToggleId programToggleId, IProgramModifierCollectionManager programModifierCollectionManager)
        {
            _programModifierCollectionManager = Guard.ArgumentNotNull(programModifierCollectionManager, "ProgramModifierCollectionManager");
            // The id is checked to be a defined value, because for this placeholder it is the only
            // identifying data.
            _programToggleId = Guard.ArgumentIsDefined(programToggleId, "programToggleId");
            _isNullInstance = true;
        }

        public ToggleProgram(IFittedToggleProgram fittedToggleProgram, IProgramModifierCollectionManager programModifierCollectionManager)
            : base(fittedToggleProgram)
        {
            _programModifierCollectionManager = Guard.ArgumentNotNull(programModifierCollectionManager, "ProgramModifierCollectionManager");
            _programToggleId = fittedToggleProgram.ProgramToggleId;
            _isNullInstance = false;
        }

        public ProgramToggleId ProgramToggleId
        {
            get { return _programToggleId; }
        }

        public TProgramModifier GetModifier<TProgramModifier>() where TProgramModifier : class, IProgramModifier
        {
            return _programModifierCollectionManager.GetProgramModifier<TProgramModifier>();
        }

        public TProgramModifier GetModifier<TProgramModifier>(ActionSide actionSide) where TProgramModifier : class, IProgramModifier
        {
            return _programModifierCollectionManager.GetProgramModifier<TProgramModifier>(actionSide);
        }

        public void ResetState()
        {
            _programModifierCollectionManager.ResetState();
        }

        public void KeepState()
        {
            _programModifierCollectionManager.KeepState();
        }

        /// <summary>
        /// Tries to set the toggle program as the active program.
        /// </summary>
        /// <returns>True if the current program was set inactive prior to performing this method call.</returns>
        public bool SetActive()
        {
            if (_isNullInstance)
                return false;
            
            // Returns true only on a real change from inactive to active; calling it on a program
            // that is already active leaves it active and returns false.
            bool wasActive = IsActive;
            IsActive = true;
            return !wasActive;
        }

        /// <summary>
        /// Tries to set the toggle program as an inactive program.
        /// </summary>
        /// <returns>True if this program has been successfully set inactive.</returns>
        public bool SetInactive()
        {
            // Unlike SetActive, this has no placeholder check; it returns true only when the
            // program was active before the call.
            bool wasActive = IsActive;
            IsActive = false;
            return wasActive;
        }

        public void Dispose()
        {
            _programModifierCollectionManager.Dispose();
        }

        public override string ToString()
        {
            // The doubled braces are literal, so the result is the id and the program type wrapped
            // in one pair of braces.
            return string.Format(CultureInfo.InvariantCulture, "{{#{0}: {1}}}", ProgramToggleId, ProgramType);
        } 
    }
}
