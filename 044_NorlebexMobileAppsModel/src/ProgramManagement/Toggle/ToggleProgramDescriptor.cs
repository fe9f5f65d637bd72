/*
 * Keeps a fixed copy of a fitted toggle program's type, instance identifier, icon, startup flag
 * and translated custom name, taken once when the object is built. Only the active flag can change
 * later. It is written through a protected setter, so only derived types can change it, and each
 * write goes through PropertyChanged.ChangeAndNotify.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.Model.Fitting;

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
        /// Lets derived types build a descriptor without a fitted program. Every field gets a
        /// placeholder value such as Unknown, 0 or an empty name, and _isActive keeps its default
        /// of false.
        /// </summary>
        protected ToggleProgramDescriptor()
        {
            _programType = ProgramType.Unknown;
            _programInstanceIdentifier = 0;
            _iconId = ProgramIconId.Unknown;
            _isStartupProgram = false;
            _name = string.Empty;
        }

        public ToggleProgramDescriptor(IFittedToggleProgram fittedToggleProgram)
        {
            // The argument is passed to Guard before any of its members are read into the readonly
            // fields below.
            Guard.ArgumentNotNull(fittedToggleProgram, "fittedToggleProgram");

            _programType = fittedToggleProgram.ProgramType;
            _programInstanceIdentifier = fittedToggleProgram.ProgramInstanceIdentifier;
            _iconId = fittedToggleProgram.IconId;
            _isStartupProgram = fittedToggleProgram.IsStartupProgram;
            _name = fittedToggleProgram.TranslatedCustomName;
        }

        #region IToggleProgramDescriptor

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
            // The field is passed by reference with the literal name "IsActive", so that string
            // must match the property name if the property is renamed.
            protected set { PropertyChanged.ChangeAndNotify(ref _isActive, value, this, "IsActive"); }
        }

        #endregion

        public override string ToString()
        {
            // The doubled braces in the format string print literal braces around the program
            // type, so MusicProgram gives "{MusicProgram}". The invariant culture keeps the text
            // the same on every device locale.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{{{0}}}", ProgramType);
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}
