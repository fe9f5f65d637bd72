/*
 * Presents a toggle program description as a fitted toggle program. It keeps a reference to the
 * description and forwards every property read to it, so each value reflects the description at
 * the moment of reading and nothing is copied.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Fitting.Programs
{
    public sealed class FittedToggleProgram : IFittedToggleProgram
    {
        private readonly IToggleProgramDescription _toggleProgramDescription;

        public FittedToggleProgram(IToggleProgramDescription toggleProgramDescription)
        {
            // Rejecting null here lets every forwarding getter dereference the field without
            // further checks.
            _toggleProgramDescription = toggleProgramDescription.ArgumentNotNull("toggleProgramDescription");
        }

        public ProgramType ProgramType
        {
            get { return _toggleProgramDescription.ProgramType; }
        }

        public uint ProgramInstanceIdentifier
        {
            get { return _toggleProgramDescription.ProgramInstanceIdentifier; }
        }

        public ProgramToggleId ProgramToggleId
        {
            get { return _toggleProgramDescription.ProgramToggleId; }
        }

        public string TranslatedCustomName
        {
            get { return _toggleProgramDescription.TranslatedCustomName; }
        }

        public bool IsStartupProgram
        {
            get { return _toggleProgramDescription.IsStartupProgram; }
        }

        public ProgramIconId IconId
        {
            get { return _toggleProgramDescription.IconId; }
        }

        public IEnumerable<IHiFeature> HiFeatures
        {
            // Passes the description's sequence through unchanged; when the description is a
            // ToggleProgram DTO it is never null, thanks to that class's empty-sequence fallback.
            get { return _toggleProgramDescription.HiFeatures; }
        }
    }
}
