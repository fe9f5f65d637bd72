/*
 * Represents one stream as a program whose activity, pause, stream and hands-free states can be
 * changed, with modifiers such as volume supplied by an injected modifier collection manager. The
 * descriptor-based constructor takes the identifier, name and initial states from the stream
 * descriptor. The single-argument constructor builds a placeholder with identifier 0xFF that
 * refuses to become active or paused. State changes go through the protected setters of
 * StreamingProgramDescriptor, which raise PropertyChanged, while capability updates go to the
 * volume modifier fetched at construction. Dispose passes on to the manager, which this program
 * owns.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming
{
    using System.Globalization;

    using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Common.Events;
    using Norlebex.MobileApps.Model.Common;
    using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers;
    using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Internal;
    using Norlebex.MobileApps.Model.ProgramManagement.Streaming.Extensions;
    using Norlebex.MobileApps.Model.Streaming;

    public sealed class StreamingProgram : StreamingProgramDescriptor, IStreamingProgram, IModifiableProgramInternal
    {
        private readonly IProgramModifierCollectionManager _programModifierCollectionManager;
        /// <summary>
        /// Copied from the stream descriptor, or 0xFF for the placeholder instance; exposed as
        /// Identifier and shown in ToString.
        /// </summary>
        private readonly byte _streamIdentifier;
        /// <summary>
        /// Fetched once at construction, for the given action side when built from a stream
        /// descriptor, so later capability updates always reach the same modifier.
        /// </summary>
        private readonly IStreamingProgramVolumeModifierInternal _volumeModifier;
        /// <summary>
        /// Set to true only by the single-argument constructor; SetActive and SetPaused check it.
        /// </summary>
        private readonly bool _isNullInstance;

        public StreamingProgram(IProgramModifierCollectionManager programModifierCollectionManager)
        {
            _programModifierCollectionManager = Guard.ArgumentNotNull(programModifierCollectionManager, "programModifierCollectionManager");
            _streamIdentifier = 0xFF;
            // Uses the overload without a side, since the placeholder has no action side.
            _volumeModifier = GetModifier<IStreamingProgramVolumeModifierInternal>();
            _isNullInstance = true;
        }

        public StreamingProgram(IStreamDescriptor streamDescriptor,
                                IProgramModifierCollectionManager programModifierCollectionManager,
                                string name,
                                ActionSide actionSide) : base(streamDescriptor, name)
        {
            Guard.ArgumentNotNull(streamDescriptor, "streamDescriptor");
            _programModifierCollectionManager =
                Guard.ArgumentNotNull(programModifierCollectionManager, "programModifierCollectionManager");
            _streamIdentifier = streamDescriptor.Identifier;
            Guard.ArgumentIsDefined(actionSide, "actionSide");
            _isNullInstance = false;
            _volumeModifier = GetModifier<IStreamingProgramVolumeModifierInternal>(actionSide);
        }

        public void Dispose()
        {
            _programModifierCollectionManager.Dispose();
        }

        public TProgramModifier GetModifier<TProgramModifier>() where TProgramModifier : class, Modifiers.IProgramModifier
        {
            return _programModifierCollectionManager.GetProgramModifier<TProgramModifier>();
        }

        public TProgramModifier GetModifier<TProgramModifier>(ActionSide actionSide) where TProgramModifier : class, Modifiers.IProgramModifier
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
        /// Returns true only when this call changed the state: an inactive program gives true, an
        /// already active one false, and the placeholder always false without changing anything.
        /// </summary>
        public bool SetActive()
        {
            if (_isNullInstance)
            {
                return false;
            }

            var isActive = IsActive;
            IsActive = true;
            return !isActive;
        }

        /// <summary>
        /// There is no placeholder check here, so any instance can be deactivated; the result tells
        /// whether it was active before.
        /// </summary>
        public bool SetInactive()
        {
            var isActive = IsActive;
            IsActive = false;
            return isActive;
        }

        /// <summary>
        /// Same rule as SetActive: true only on a change from unpaused to paused.
        /// </summary>
        public bool SetPaused()
        {
            if (_isNullInstance)
            {
                return false;
            }

            var isPaused = IsPaused;
            IsPaused = true;
            return !isPaused;
        }

        public bool SetUnpaused()
        {
            var isPaused = IsPaused;
            IsPaused = false;
            return isPaused;
        }

        public byte Identifier
        {
            get { return _streamIdentifier; }
        }

        public void Update(HandsFreeProfileState handsFreeProfileState)
        {
            HandsFreeProfileState = Guard.ArgumentIsDefined(handsFreeProfileState, "handsFreeProfileState");
        }

        public void Update(StreamState streamState)
        {
            StreamState = Guard.ArgumentIsDefined(streamState, "streamState");
        }

        /// <summary>
        /// Capabilities are not stored on the program; after the enum check they are handed to the
        /// volume modifier.
        /// </summary>
        public void Update(StreamCapabilities streamCapabilities)
        {
            _volumeModifier.Update(Guard.ArgumentIsDefined(streamCapabilities, "streamCapabilities"));
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture,
                                 "Streaming Program: #{0} ('{1}') type: {2}",
                                 _streamIdentifier,
                                 string.IsNullOrEmpty(Name) ? "Unknown" : Name,
                                 StreamType);
        }
    }
}
