/*
 * Copies the identity and display data of a fitted toggle program into read-only fields when it is
 * built, and exposes them through IToggleProgramDescriptor. The only mutable state is IsActive.
 * Its setter is available only to derived types, and it goes through ChangeAndNotify with this
 * object's PropertyChanged event. ToString shows only the program type.
 */
using System.ComponentModel;
using System.Globalization;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Model.ProgramManagement.Toggle
{
    public class ToggleProgramDescriptor : IToggleProgramDescriptor
    {
        private readonly uint _programInstanceIdentifier;
        private readonly ProgramType _programType;
        private readonly ProgramIconId _iconId;
        private readonly bool _isStartupProgram;
        private readonly string _name;

        private bool _isActive;

        /// <summary>
        /// Builds a placeholder: Unknown type and icon, instance identifier 0, not a startup
        /// program, and an empty name. Because the constructor is protected, only derived types can
        /// create one.
        /// </summary>
        protected ToggleProgramDescriptor()
        {
            _programType = ProgramType.Unknown;
            _programInstanceIdentifier = 0U;
            _iconId = ProgramIconId.Unknown;
            _isStartupProgram = false;
            _name = string.Empty;
        }

        /// <summary>
        /// The values are read once here, so the descriptor does not follow later changes to the
        /// fitted program.
        /// </summary>
        public ToggleProgramDescriptor(Norlebex.MobileApps.CommunicationProvider.Fitting.IFittedToggleProgram fittedToggleProgram)
        {   
            // The null check runs before any property of the argument is read.
            fittedToggleProgram.ArgumentNotNull("fittedToggleProgram");
            _programType = fittedToggleProgram.ProgramType;
            _programInstanceIdentifier = fittedToggleProgram.ProgramInstanceIdentifier;
            _iconId = fittedToggleProgram.IconId;
            _isStartupProgram = fittedToggleProgram.IsStartupProgram;
            _name = fittedToggleProgram.TranslatedCustomName;
        }

        #region IToggleProgramDescriptor implementation

        public ProgramType ProgramType
        {
            get { return _programType; }
        }

        public uint ProgramInstanceIdentifier
        {
            get { return _programInstanceIdentifier; }
        }

        public ProgramIconId IconId
        {
            get { return _iconId; }
        }

        public bool IsStartupProgram
        {
            get { return _isStartupProgram; }
        }

        public string Name
        {
            get { return _name; }
        }

        public bool IsActive
        {
            get { return _isActive; }
            protected set { PropertyChanged.ChangeAndNotify(ref _isActive, value, this); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        public override string ToString()
        {
            // The doubled braces are literal, so a Mute program type prints as "{Mute}".
            return string.Format(CultureInfo.InvariantCulture, "{{{0}}}", ProgramType);
        }
    }
}
