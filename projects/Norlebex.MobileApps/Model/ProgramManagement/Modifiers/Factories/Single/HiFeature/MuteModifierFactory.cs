using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.HiFeature
{
    /// <summary>
    /// Used to generate a mute modifier
    /// </summary>
    public sealed class MuteModifierFactory :
        SingleHiFeatureProgramModifierFactoryBase<MuteModifier, IMuteModifier, IMuteFeature>,
        ISingleHiFeatureProgramModifierFactory<IMuteModifier>
    {
        /// <summary>
        /// One relay is shared by every modifier this factory creates, including the merged
        /// binaural one.
        /// </summary>
        private readonly IMuteRelay _muteRelay;

        /// <summary>
        /// Initializes a new instance of the <see cref="MuteModifierFactory"/> class.
        /// </summary>
        /// <param name="muteRelay">Mute relay</param>
        public MuteModifierFactory(IMuteRelay muteRelay)
            : base(MuteModifier.NullInstance)
        {
            _muteRelay = Guard.ArgumentNotNull(muteRelay, "muteRelay");
        }

        /// <summary>
        /// The feature supported by the relay.
        /// </summary>
        public Type HiFeatureType
        {
            get { return typeof (IMuteFeature); }
        }

        /// <summary>
        /// The create modifier.
        /// </summary>
        /// <param name="actionSideDescriptor">The action side descriptor.</param>
        /// <param name="feature">The feature.</param>
        /// <returns>The creatd <see cref="MuteModifier"/>.</returns>
        protected override IMuteModifier CreateModifier(IProgramModifierActionSideDescriptor actionSideDescriptor,
                                                        IMuteFeature feature)
        {
            return CreateMuteModifier(actionSideDescriptor, feature.CanMicBeMuted);
        }

        /// <summary>
        /// Called for creating binaural program modifier.
        /// </summary>
        /// <param name="actionSideDescriptor">The action side descriptor.</param>
        /// <param name="left">The left modifier.</param>
        /// <param name="right">The right modifier.</param>
        protected override IMuteModifier CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, MuteModifier left, MuteModifier right)
        {
            // The merged control supports muting when either side supports it, so one mutable
            // device is enough to offer mute.
            return CreateMuteModifier(actionSideDescriptor, left.SupportsMuting || right.SupportsMuting);
        }

        /// <summary>
        /// New modifiers always start as not muted, because no caller passes isMutedDefaultValue.
        /// </summary>
        private IMuteModifier CreateMuteModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, bool canMicBeMuted, bool isMutedDefaultValue = false)
        {
            return new MuteModifier(actionSideDescriptor, _muteRelay, canMicBeMuted, isMutedDefaultValue);
        }
    }
}
