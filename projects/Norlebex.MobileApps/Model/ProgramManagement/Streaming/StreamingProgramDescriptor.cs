/*
 * Holds the observable description of a stream program: a name and stream type fixed at
 * construction, plus stream state, hands-free state, and active and paused flags that derived
 * classes change through protected setters. Each setter passes its backing field to
 * ChangeAndNotify on the PropertyChanged event, so subscribers learn of state changes made by
 * subclasses such as StreamingProgram.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Common.Events;
    using Norlebex.MobileApps.Model.ProgramManagement.Streaming.Extensions;
    using Norlebex.MobileApps.Model.Streaming;
    using StreamType = Norlebex.MobileApps.Model.Streaming.StreamType;

    public abstract class StreamingProgramDescriptor : IStreamingProgramDescriptor
    {
        private readonly string _name;

        private readonly StreamType _streamType;

        private HandsFreeProfileState _handsFreeProfileState;

        private StreamState _streamState;

        private bool _isActive;

        private bool _isPaused;

        /// <summary>
        /// Used for the placeholder program: empty name, Unknown type and states, inactive and
        /// unpaused.
        /// </summary>
        protected StreamingProgramDescriptor()
        {
            _name = string.Empty;
            _streamType = StreamType.Unknown;
            _handsFreeProfileState = HandsFreeProfileState.Unknown;
            _streamState = StreamState.Unknown;
            _isActive = false;
            _isPaused = false;
        }

        protected StreamingProgramDescriptor(IStreamDescriptor streamDescriptor, string name)
        {
            // The model stream type is derived from both the descriptor's type and the program
            // name.
            _streamType = streamDescriptor.Type.ToModelStreamType(name);
            Guard.ArgumentNotNull(streamDescriptor, "streamDescriptor");
            _name = Guard.ArgumentNotNull(name, "name");
            // Initial stream and hands-free states are copied from the descriptor; activity and
            // pause always start false.
            _streamState = streamDescriptor.State;
            _handsFreeProfileState = streamDescriptor.HandsFreeProfileState;
            _isActive = false;
            _isPaused = false;
        }

        public string Name
        {
            get { return _name; }
        }

        public bool IsActive
        {
            get
            {
                return _isActive;
            }
            protected set
            {
                // The field is passed by reference so ChangeAndNotify can assign the new value
                // itself, with this instance given as the sender.
                PropertyChanged.ChangeAndNotify(ref _isActive, value, this);
            }
        }

        public bool IsPaused
        {
            get
            {
                return _isPaused;
            }
            protected set
            {
                PropertyChanged.ChangeAndNotify(ref _isPaused, value, this);
            }
        }

        public StreamType StreamType
        {
            get { return _streamType; }
        }

        public StreamState StreamState
        {
            get
            {
                return _streamState;
            }
            protected set
            {
                PropertyChanged.ChangeAndNotify(ref _streamState, value, this);
            }
        }

        public HandsFreeProfileState HandsFreeProfileState
        {
            get
            {
                return _handsFreeProfileState;
            }
            protected set
            {
                PropertyChanged.ChangeAndNotify(ref _handsFreeProfileState, value, this);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling member's name, so a property can call this with no
        /// argument.
        /// </summary>
        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged.Notify(this, propertyName);
        }
    }
}
