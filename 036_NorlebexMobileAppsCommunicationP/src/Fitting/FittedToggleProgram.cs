/*
 * Holds one fitted program as an immutable value: the constructor checks and stores each argument
 * once, and the properties only return the stored fields.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting
{
    public sealed class FittedToggleProgram : IFittedToggleProgram
    {
        private readonly ProgramType _programType;
        /// <summary>
        /// Stored as given with no range check, so zero and any other uint are accepted.
        /// </summary>
        private readonly uint _programInstanceIdentifier;
        private readonly ProgramToggleId _programToggleId;
        private readonly string _translatedCustomName;
        private readonly bool _isStartupProgram;
        private readonly ProgramIconId _iconId;
        private readonly IEnumerable<IHiFeature> _hiFeatures;

        /// <summary>
        /// The enum, name and feature arguments each pass through a Guard call, and the value that
        /// call returns is what gets stored; programInstanceIdentifier and isStartupProgram are
        /// stored with no check at all.
        /// </summary>
        public FittedToggleProgram(ProgramType programType, uint programInstanceIdentifier, ProgramToggleId programToggleId, 
            string translatedCustomName, bool isStartupProgram, ProgramIconId iconId, IEnumerable<IHiFeature> hiFeatures)
        {
            _programType = Guard.ArgumentIsDefined(programType, "programType");
            _programInstanceIdentifier = programInstanceIdentifier;
            _programToggleId = Guard.ArgumentIsDefined(programToggleId, "programToggleId");
            _translatedCustomName = Guard.ArgumentNotNull(translatedCustomName, "translatedCustomName");
            _isStartupProgram = isStartupProgram;
            _iconId = Guard.ArgumentIsDefined(iconId, "programIconId");
            _hiFeatures = Guard.ArgumentNotNull(hiFeatures, "hiFeatures");
        }

        public ProgramType ProgramType { get { return _programType; } }
        public uint ProgramInstanceIdentifier { get { return _programInstanceIdentifier; } }
        public ProgramToggleId ProgramToggleId { get { return _programToggleId; } }
        public string TranslatedCustomName { get { return _translatedCustomName; } }
        public bool IsStartupProgram { get { return _isStartupProgram; } }
        public ProgramIconId IconId { get { return _iconId; } }
        /// <summary>
        /// Returns the sequence held since construction; nothing in this class enumerates, filters
        /// or replaces it.
        /// </summary>
        public IEnumerable<IHiFeature> HiFeatures { get { return _hiFeatures; } }
    }
}
