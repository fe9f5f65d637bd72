/*
 * Immutable holder for one fitted program that can be toggled, filled once by the constructor and
 * exposed read-only through IFittedToggleProgram. The constructor passes each enum argument
 * through Guard.ArgumentIsDefined and each reference through Guard.ArgumentNotNull before storing
 * what the guard returns. Nothing can reassign a field afterwards, so every getter reports the
 * constructor's values.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting
{
    /// <summary>
    /// Sealed, with every field readonly, so neither a subclass nor a later call can change what
    /// the getters return.
    /// </summary>
    public sealed class FittedToggleProgram : IFittedToggleProgram
    {
        private readonly ProgramType _programType;
        private readonly uint _programInstanceIdentifier;
        private readonly ProgramToggleId _programToggleId;
        private readonly string _translatedCustomName;
        private readonly bool _isStartupProgram;
        private readonly ProgramIconId _iconId;
        private readonly IEnumerable<IHiFeature> _hiFeatures;

        public FittedToggleProgram(
            ProgramType programType,
            uint programInstanceIdentifier,
            ProgramToggleId programToggleId,
            string translatedCustomName,
            bool isStartupProgram,
            ProgramIconId iconId,
            IEnumerable<IHiFeature> hiFeatures)
        {
            // Each field is assigned from the guard's return value, so a value the guard rejects
            // never reaches the object.
            _programType = Guard.ArgumentIsDefined(programType, "programType");
            // The instance identifier and the startup flag get no check; any uint, including zero,
            // is accepted.
            _programInstanceIdentifier = programInstanceIdentifier;
            _programToggleId = Guard.ArgumentIsDefined(programToggleId, "programToggleId");
            // The name goes through the null guard only, so no rule about empty or whitespace
            // names is applied here.
            _translatedCustomName = Guard.ArgumentNotNull(translatedCustomName, "translatedCustomName");
            _isStartupProgram = isStartupProgram;
            _iconId = Guard.ArgumentIsDefined(iconId, "programIconId");
            _hiFeatures = Guard.ArgumentNotNull(hiFeatures, "hiFeatures");
        }

        #region IFittedToggleProgram implementation

        public ProgramType ProgramType
        {
            get { return _programType; }
        }

        public uint ProgramInstanceIdentifier
        {
            get { return _programInstanceIdentifier; }
        }

        public ProgramToggleId ProgramToggleId
        {
            get { return _programToggleId; }
        }

        public string TranslatedCustomName
        {
            get { return _translatedCustomName; }
        }

        public bool IsStartupProgram
        {
            get { return _isStartupProgram; }
        }

        public ProgramIconId IconId
        {
            get { return _iconId; }
        }

        /// <summary>
        /// Returns the same sequence object that the constructor stored, on every read.
        /// </summary>
        public IEnumerable<IHiFeature> HiFeatures
        {
            get { return _hiFeatures; }
        }

        #endregion
    }
}
