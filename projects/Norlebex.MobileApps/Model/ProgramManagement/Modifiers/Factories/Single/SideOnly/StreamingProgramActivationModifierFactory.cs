using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly
{
    /// <summary>
    /// Side only streaming program activation modifier factory.
    /// </summary>
    public sealed class StreamingProgramActivationModifierFactory : SingleProgramModifierFactoryBase<StreamingProgramActivationModifier, IStreamingProgramActivationModifier>, ISingleSideOnlyProgramModifierFactory<IStreamingProgramActivationModifier>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingProgramActivationModifierFactory" /> class.
        /// </summary>
        /// <param name="streamingProgramControlRelay">The streaming program control relay.</param>
        /// <exception cref="System.ArgumentNullException">streamingProgramControlRelay</exception>
        public StreamingProgramActivationModifierFactory(IUserActionStreamingProgramControlRelay streamingProgramControlRelay)
            : base(StreamingProgramActivationModifier.NullInstance)
        {
            // One relay instance is shared by every modifier this factory creates. The factory
            // never creates or disposes it.
            _streamingProgramControlRelay = Guard.ArgumentNotNull(streamingProgramControlRelay, nameof(streamingProgramControlRelay));
        }

        #region Public API

        /// <summary>
        /// Creates the program modifier.
        /// </summary>
        /// <param name="actionSideDescriptor">The action side descriptor.</param>
        /// <exception cref="System.ArgumentNullException">actionSideDescriptor</exception>
        public IStreamingProgramActivationModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor)
        {
            // The check happens here because CreateModifier does not validate the descriptor
            // itself. The modifier constructor would also throw, but only after taking the relay.
            Guard.ArgumentNotNull(actionSideDescriptor, nameof(actionSideDescriptor));
            // Every call returns a new modifier. Two calls for the same side give two independent
            // objects that share the relay.
            return CreateModifier(actionSideDescriptor);
        }

        /// <summary>
        /// Creates the special binaural program modifier.
        /// </summary>
        /// <param name="actionSideDescriptor">The action side descriptor.</param>
        /// <param name="left">The modifier for the left side.</param>
        /// <param name="right">The modifier for the right side.</param>
        /// <returns>
        /// A special modifier implementation
        /// </returns>
        protected override IStreamingProgramActivationModifier CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor,
                                                                                             StreamingProgramActivationModifier left,
                                                                                             StreamingProgramActivationModifier right)
        {
            // A single modifier is built for the given descriptor, using the same relay and
            // construction path as CreateProgramModifier.
            return CreateModifier(actionSideDescriptor);
        }
        #endregion Public API

        /// <summary>
        /// Single construction point, so both public paths always build modifiers with the
        /// factory's shared relay.
        /// </summary>
        private IStreamingProgramActivationModifier CreateModifier(IProgramModifierActionSideDescriptor actionSideDescriptor)
        {
            return new StreamingProgramActivationModifier(actionSideDescriptor, _streamingProgramControlRelay);
        }

        #region Instance Data
        private readonly IUserActionStreamingProgramControlRelay _streamingProgramControlRelay;
        #endregion Instance Data
    }
}
