using System;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.ValueRanges;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    /// <summary>
    /// Represents a modifier for the zoom control.
    /// </summary>
    public sealed class ZoomControlModifier: ConnectedRelayModifierBase<IZoomRelay>, IZoomControlModifier
    {
        /// <summary>
        /// Null object for the zoom control; its value range is the null range set in the private
        /// constructor.
        /// </summary>
        private static readonly ZoomControlModifier NullInstanceBackingValue = new ZoomControlModifier();
        private readonly EnumValueRange<ZoomPosition> _valueRange;

        /// <summary> 
        /// Constructor for Enum type modifiers
        /// </summary>
        /// <param name="actionSideDescriptor">The action side descriptor <see cref="IProgramModifierActionSideDescriptor"/>.</param>
        /// <param name="zoomRelay">The actual zoom <see cref="IZoomRelay"/>.</param>
        /// <param name="valueRange">The value range <see cref="EnumValueRange{T}"/>.</param>
        public ZoomControlModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IZoomRelay zoomRelay, EnumValueRange<ZoomPosition> valueRange)
            : base(zoomRelay)
        {
            // The descriptor is checked for null but not stored, as zoom requests carry no side.
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
            _valueRange = Guard.ArgumentNotNull(valueRange, "valueRange");
        }

        /// <summary>
        /// Instantiates a new instance of the <see cref="ZoomControlModifier"/> type with the <see cref="NullObject{T}"/> object pattern.
        /// </summary>
        private ZoomControlModifier()
        {
            // The null instance still needs a range, so ResetState and ValueRange work on it
            // without null checks.
            _valueRange = EnumValueRange<ZoomPosition>.NullInstance;
        }

        /// <summary>
        /// Resets the state of the program modifier.
        /// </summary>
        public override void ResetState()
        {
            // Only the cached value range is reset here; no request goes to the relay, so the
            // devices keep their zoom.
            _valueRange.ResetState();

            NotifyModifierUpdated();
        }

        #region interface property

        /// <summary>
        /// Gets the value range of the zoom control modifier.
        /// </summary>
        public IEnumValueRange<ZoomPosition> ValueRange
        {
            get { return _valueRange; }
        }

        #endregion

        #region interface method

        /// <summary>
        /// Sets the zoom position.
        /// </summary>
        /// <param name="zoomPosition">The zoom direction <see cref="ZoomPosition"/>.</param>
        /// <returns>A task.</returns>
        [NotNull]
        public async Task SetZoomPositionAsync(ZoomPosition zoomPosition)
        {
            if (IsAvailable)
            {
                try
                {
                    await Relay.SetZoomPositionAsync(zoomPosition);
                    // The cached position changes only after the relay accepted the request, so a
                    // failed send leaves the old value visible.
                    _valueRange.CurrentValue = zoomPosition;

                    NotifyModifierUpdated();
                } 
                catch (RelayException relayException)
                {
                    // A RelayException is logged and dropped; the value and listeners stay
                    // untouched.
                    LogService.Log(this, LogSeverity.Error, "Error while sending SetZoomPosition request: {0}", relayException, "SetZoomPositionAsync");
                }
            }
        }

        #endregion

        /// <summary>
        /// Provides a static null-instance of <see cref="IZoomControlModifier"/>.
        /// </summary>
        public static IZoomControlModifier NullInstance
        {
            get { return NullInstanceBackingValue; }
        }

    }
}
