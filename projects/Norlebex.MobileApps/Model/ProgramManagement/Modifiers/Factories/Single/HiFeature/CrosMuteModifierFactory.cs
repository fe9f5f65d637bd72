/*
 * Builds cross-mute program modifiers that share this factory's mute relay. A single side's
 * modifier takes its flag from the feature's CanMicBeMuted. A binaural modifier supports muting
 * when either the left or the right modifier does. The explicit interface method forwards an
 * untyped IHiFeature to the inherited CreateProgramModifier.
 */
using System;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.HiFeature
{
    public sealed class CrosMuteModifierFactory : SingleHiFeatureProgramModifierFactoryBase<CrosMuteModifier, ICrosMuteModifier, ICrosFeature>, ISingleHiFeatureProgramModifierFactory<ICrosMuteModifier>, ISingleProgramModifierFactory<ICrosMuteModifier>
    {
        private readonly ICrosMuteRelay _crosMuteRelay;

        public CrosMuteModifierFactory(ICrosMuteRelay crosMuteRelay) : base(CrosMuteModifier.NullInstance)
        {
            _crosMuteRelay = Guard.ArgumentNotNull(crosMuteRelay, "crosMuteRelay");
        }

        /// <summary>
        /// Unlike the balance factory, there is no compatibility check here, so the merge never
        /// yields the null instance. For example, left SupportsMuting false and right true gives a
        /// modifier built with true.
        /// </summary>
        protected override ICrosMuteModifier CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, CrosMuteModifier left, CrosMuteModifier right)
        {
            return CreateCrosMuteModifier(left.SupportsMuting || right.SupportsMuting);
        }

        protected override ICrosMuteModifier CreateModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, ICrosFeature feature)
        {
            return CreateCrosMuteModifier(feature.CanMicBeMuted);
        }

        public Type HiFeatureType => typeof(ICrosFeature);

        private ICrosMuteModifier CreateCrosMuteModifier(bool canMicBeMuted)
        {
            return new CrosMuteModifier(_crosMuteRelay, canMicBeMuted);
        }

        /// <summary>
        /// Forwards to the inherited CreateProgramModifier so callers holding only an IHiFeature
        /// can use this factory.
        /// </summary>
        ICrosMuteModifier ISingleHiFeatureProgramModifierFactory<ICrosMuteModifier>.CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IHiFeature hiFeature)
        {
            return CreateProgramModifier(actionSideDescriptor, hiFeature);
        }
    }
}
