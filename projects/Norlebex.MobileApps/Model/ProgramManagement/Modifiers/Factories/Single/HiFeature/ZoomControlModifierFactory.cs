/*
 * Builds zoom control modifiers from an IZoomControlFeature. Each modifier holds the shared zoom
 * relay and an enum range of ZoomPosition values, with the feature's Value as the default. For a
 * binaural pair, the factory first checks that the left and right ranges match. If they match, one
 * modifier is made from a fresh range rebuilt from the left side. Otherwise
 * ZoomControlModifier.NullInstance is returned in place of a binaural modifier.
 */
using System;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.ValueRanges;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.HiFeature
{
    /// <summary>
    /// Used to generate a zoom control modifier.
    /// </summary>
    public sealed class ZoomControlModifierFactory :
        SingleHiFeatureProgramModifierFactoryBase<ZoomControlModifier, IZoomControlModifier, IZoomControlFeature>,
        ISingleHiFeatureProgramModifierFactory<IZoomControlModifier>
    {
        private readonly IZoomRelay _zoomRelay;

        /// <summary>
        /// Initializes a new instance of the <see cref="ZoomControlModifierFactory"/> class.
        /// </summary>
        /// <param name="zoomRelay">The zoom relay.</param>
        public ZoomControlModifierFactory(IZoomRelay zoomRelay) : base(ZoomControlModifier.NullInstance)
        {
            _zoomRelay = Guard.ArgumentNotNull(zoomRelay, "zoomRelay");
        }

        /// <inheritdoc />
        public Type HiFeatureType
        {
            get { return typeof(IZoomControlFeature); }
        }

        /// <inheritdoc />
        protected override IZoomControlModifier CreateModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IZoomControlFeature feature)
        {
            return CreateZoomControlModifier(actionSideDescriptor, CreateZoomPositionValueRange(feature));
        }

        /// <inheritdoc />
        protected override IZoomControlModifier CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, ZoomControlModifier left, ZoomControlModifier right)
        {
            // Only the left range's positions and default are passed to the new range, not its
            // CurrentValue; the right side contributes nothing beyond passing the compatibility
            // check.
            return AreCompatible(left, right)
                ? CreateZoomControlModifier(actionSideDescriptor, CreateZoomPositionValueRange(left.ValueRange))
                : ZoomControlModifier.NullInstance;
        }

        private static EnumValueRange<ZoomPosition> CreateZoomPositionValueRange(IZoomControlFeature zoomControlFeature)
        {
            // The feature's Value becomes the range's default value.
            return new EnumValueRange<ZoomPosition>(zoomControlFeature.Range, zoomControlFeature.Value);
        }

        private static EnumValueRange<ZoomPosition> CreateZoomPositionValueRange(IEnumValueRange<ZoomPosition> existingValueRange)
        {
            return new EnumValueRange<ZoomPosition>(existingValueRange.Range, existingValueRange.DefaultValue);
        }

        /// <summary>
        /// Two ranges match when their validity, default and current value are equal, their counts
        /// are equal, and no left position is missing from the right. Order therefore does not
        /// matter: left [X, Y] against right [Y, X] passes, while [X, Y] against [X, Z] fails at
        /// the Except step.
        /// </summary>
        private bool AreCompatible(IZoomControlModifier leftZoomControlModifier, IZoomControlModifier rightZoomControlModifier)
        {
            var leftValueRange = leftZoomControlModifier.ValueRange;
            var rightValueRange = rightZoomControlModifier.ValueRange;

            return leftValueRange.IsValid == rightValueRange.IsValid
                   && leftValueRange.DefaultValue.Equals(rightValueRange.DefaultValue)
                   && leftValueRange.CurrentValue.Equals(rightValueRange.CurrentValue)
                   && leftValueRange.Range.Count() == rightValueRange.Range.Count()
                   && !leftValueRange.Range.Except(rightValueRange.Range).Any();
        }

        private IZoomControlModifier CreateZoomControlModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, EnumValueRange<ZoomPosition> valueRange)
        {
            return new ZoomControlModifier(actionSideDescriptor, _zoomRelay, valueRange);
        }
    }
}
