#region Usings

using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly;

#endregion

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.StreamDescriptor
{
    /// <summary>
    /// Factory to create stream program phone start-up toggle program activation modifiers.
    /// </summary>
    public sealed class StreamPhoneProgramStartupToggleProgramActivationModifierFactory :
        SingleProgramModifierFactoryBase<StreamingPhoneProgramStartupToggleProgramActivationModifier, IStreamingPhoneProgramStartupToggleProgramActivationModifier>,
        ISingleStreamDescriptorProgramModifierFactory<IStreamingPhoneProgramStartupToggleProgramActivationModifier>
    {
        #region Private Fields

        /// <summary>
        /// This factory supplies the first half of the composite, the part that switches to the
        /// start-up program.
        /// </summary>
        private readonly ISingleSideOnlyProgramModifierFactory<IStartupToggleProgramActivationModifier> _startupActivationModifierFactory;
        /// <summary>
        /// This factory supplies the second half of the composite, the part that sends the phone
        /// call action.
        /// </summary>
        private readonly ISingleStreamDescriptorProgramModifierFactory<IStreamingPhoneProgramActionModifier> _phoneActionModifierFactory;

        #endregion

        #region CTOR

        /// <summary>
        /// Constructor with an explicit start-up toggle program activation modifier factory.
        /// </summary>
        /// <param name="startupToggleProgramActivationModifierFactory">Instance of <see cref="ISingleSideOnlyProgramModifierFactory{TModifier}"/>.</param>
        /// <param name="streamDescriptorModifierFactory">Instance of <see cref="ISingleStreamDescriptorProgramModifierFactory{TModifier}"/>.</param>
        public StreamPhoneProgramStartupToggleProgramActivationModifierFactory(
            ISingleSideOnlyProgramModifierFactory<IStartupToggleProgramActivationModifier> startupToggleProgramActivationModifierFactory,
            ISingleStreamDescriptorProgramModifierFactory<IStreamingPhoneProgramActionModifier> streamDescriptorModifierFactory)
            : base(StreamingPhoneProgramStartupToggleProgramActivationModifier.NullInstance)
        {
            // The name passed to the guard is not the parameter name, so an exception message will
            // name "startupToggleProgramActivationModifier".
            _startupActivationModifierFactory = Guard.ArgumentNotNull(startupToggleProgramActivationModifierFactory, "startupToggleProgramActivationModifier");
            _phoneActionModifierFactory = Guard.ArgumentNotNull(streamDescriptorModifierFactory, "streamingPhoneProgramActionModifier");
        }

        #endregion

        #region ISingleStreamDescriptorProgramModifierFactory<IStreamingPhoneProgramStartupToggleProgramActivationModifier> Members

        /// <summary>
        /// Create a streaming phone start-up toggle program activation modifier.
        /// </summary>
        /// <param name="actionSideDescriptor">Action side descriptor.</param>
        /// <param name="streamDescriptor">Stream descriptor.</param>
        /// <returns>Instance of <see cref="IStreamingPhoneProgramStartupToggleProgramActivationModifier"/></returns>
        public IStreamingPhoneProgramStartupToggleProgramActivationModifier CreateProgramModifier(
            IProgramModifierActionSideDescriptor actionSideDescriptor,
            IStreamDescriptor streamDescriptor)
        {
            // The descriptors are checked before either inner factory is called, so a null
            // argument never leaves a half-built composite behind.
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
            Guard.ArgumentNotNull(streamDescriptor, "streamDescriptor");

            // The start-up modifier takes only the action side. The stream descriptor is needed
            // only by the phone action modifier on the next line.
            var startupActivationModifier = _startupActivationModifierFactory.CreateProgramModifier(actionSideDescriptor);
            var phoneActionModifier = _phoneActionModifierFactory.CreateProgramModifier(actionSideDescriptor, streamDescriptor);
            // The order of the arguments matters. The start-up modifier becomes ModifierOne and
            // the phone action becomes ModifierTwo, and TrySetStartupToggleProgramAsync runs them
            // in that order.
            return new StreamingPhoneProgramStartupToggleProgramActivationModifier(startupActivationModifier, phoneActionModifier);
        }

        #endregion

        #region Abstract Method Implementations

        /// <summary>
        /// Don't create a phone start-up toggle program activation modifier out of two single ones, binaural modifier is created explicitly.
        /// </summary>
        /// <param name="actionSideDescriptor">Action side descriptor.</param>
        /// <param name="left">Instance of <see cref="StreamingPhoneProgramStartupToggleProgramActivationModifier"/> in which the program was selected by the user.</param>
        /// <param name="right">Instance of <see cref="StreamingPhoneProgramStartupToggleProgramActivationModifier"/> in which the program was selected by the user.</param>
        /// <returns>Instance of <see cref="IStreamingPhoneProgramStartupToggleProgramActivationModifier"/></returns>
        protected override IStreamingPhoneProgramStartupToggleProgramActivationModifier CreateBinauralProgramModifier(
            IProgramModifierActionSideDescriptor actionSideDescriptor,
            StreamingPhoneProgramStartupToggleProgramActivationModifier left,
            StreamingPhoneProgramStartupToggleProgramActivationModifier right)
        {
            // Each half is combined by its own factory from the matching half of the left and
            // right composites. The two sides are never merged as whole composites.
            var startupToggleProgramActivationModifier = _startupActivationModifierFactory
                .CreateBinauralProgramModifier(actionSideDescriptor, left.StartupToggleProgramActivationModifier, right.StartupToggleProgramActivationModifier);

            // The phone action halves are combined the same way, keeping the left-with-left and
            // right-with-right pairing of the start-up halves.
            var streamingPhoneProgramActionModifier = _phoneActionModifierFactory
                .CreateBinauralProgramModifier(actionSideDescriptor, left.StreamingPhoneProgramActionModifier, right.StreamingPhoneProgramActionModifier);

            // The same ordering as in single creation is kept here: start-up first, phone action
            // second.
            return new StreamingPhoneProgramStartupToggleProgramActivationModifier(startupToggleProgramActivationModifier, streamingPhoneProgramActionModifier);
        }

        #endregion
    }
}
