namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    using System;
    using System.Threading.Tasks;
    using Norlebex.MobileApps.CommunicationProvider.Relay;
    using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Logging;
    using Norlebex.MobileApps.Model.Common.Modifiers;
    using Norlebex.MobileApps.Model.Fitting;
    using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
    using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.ValueRanges;

    /// <summary>
    /// Sets the zoom position of an HI (Hearing Instrument).
    /// </summary>
    /// <threadsafety instance="false" />
    public sealed class ZoomControlModifier : ConnectedRelayModifierBase<IZoomRelay>, IZoomControlModifier
    {
        #region Null Object Pattern

        private static readonly ZoomControlModifier NullInstanceBackingValue;

        static ZoomControlModifier()
        {
            NullInstanceBackingValue = new ZoomControlModifier();
        }

        /// <summary>
        /// The null instance gets the null value range so that ValueRange and ResetState never see
        /// a null field.
        /// </summary>
        private ZoomControlModifier()
        {
            this._valueRange = EnumValueRange<ZoomPosition>.NullInstance;
        }

        #endregion

        private readonly EnumValueRange<ZoomPosition> _valueRange;

        /// <summary>
        /// Initializes a new instance of the ZoomControlModifier class.
        /// </summary>
        /// <param name="actionSideDescriptor">Use to retrieve the action side for specific commands</param>
        /// <param name="zoomRelay">The zoom relay.</param>
        /// <param name="valueRange">The value range.</param>
        public ZoomControlModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IZoomRelay zoomRelay, EnumValueRange<ZoomPosition> valueRange)
            : base(zoomRelay)
        {
            // The descriptor is only checked for null and not stored; zoom requests are sent
            // without an action side.
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
            this._valueRange = Guard.ArgumentNotNull(valueRange, "valueRange");
        }

        /// <summary>
        /// Resets the zoom control state.
        /// </summary>
        public override void ResetState()
        {
            // The range is reset before the update is raised so listeners see the reset value.
            this._valueRange.ResetState();
            this.NotifyModifierUpdated();
        }

        /// <summary>
        /// Gets the value range of zoom positions.
        /// </summary>
        /// <value>
        /// The value range of zoom positions.
        /// </value>
        public IEnumValueRange<ZoomPosition> ValueRange
        {
            get
            {
                return this._valueRange;
            }
        }

        /// <summary>
        /// Requests to set a specified zoom position.
        /// </summary>
        /// <param name="zoomPosition">Zoom position to set.</param>
        /// <returns>
        /// A task representing the asynchronous operation.
        /// </returns>
        public async Task SetZoomPositionAsync(ZoomPosition zoomPosition)
        {
            // Unavailable modifiers ignore the request and keep the current value unchanged.
            if (this.IsAvailable)
            {
                try
                {
                    // CurrentValue is only updated after the relay accepts the request; on a
                    // RelayException the range keeps the old position and no update is raised.
                    await this.Relay.SetZoomPositionAsync(zoomPosition);
                    this._valueRange.CurrentValue = zoomPosition;
                    this.NotifyModifierUpdated();
                }
                catch (RelayException e)
                {
                    // Other exception types are not caught here and propagate to the caller.
                    LogService.Log(this, LogSeverity.Error, "Error while sending SetZoomPosition request: {0}", e);
                }
            }
        }

        /// <summary>
        /// Gets the null instance.
        /// </summary>
        /// <value>
        /// The null instance.
        /// </value>
        public static IZoomControlModifier NullInstance
        {
            get
            {
                return NullInstanceBackingValue;
            }
        }
    }
}
