namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types
{
    /// <summary>
    /// This DeviceObject encapsulates information on the AutomatState of the device.
    /// </summary>
    public sealed class GhostAutomatStateObject : DeviceObjectBase
    {
        private readonly AutomatState _automatState;
        private readonly byte[] _activeClasses;
        private readonly ushort[] _classProportions;
        private readonly ExclusiveTrigger _exclusiveTrigger;

        /// <summary>
        /// Initializes a new instance of the <see cref="GhostAutomatStateObject"/> class.
        /// </summary>
        /// <param name="automatState">State of the automat.</param>
        /// <param name="activeClasses">The active classes.</param>
        /// <param name="classProportions">The class proportions.</param>
        /// <param name="exclusiveTrigger">The exclusive trigger.</param>
        /// <param name="rawBytes">The raw bytes of the object as they were returned by the device.</param>
        public GhostAutomatStateObject(AutomatState automatState, byte[] activeClasses, ushort[] classProportions, ExclusiveTrigger exclusiveTrigger, byte[] rawBytes)
            : base(rawBytes)
        {
            _automatState = automatState;
            // The arrays are kept by reference, so a caller that changes them after construction
            // changes what this object reports.
            _activeClasses = activeClasses;
            // Nothing here requires ClassProportions to have the same length as ActiveClasses; any
            // pairing by index is left to the code that reads them.
            _classProportions = classProportions;
            _exclusiveTrigger = exclusiveTrigger;
        }

        /// <summary>
        /// Gets the automat state.
        /// </summary>
        public AutomatState AutomatState
        {
            get { return _automatState; }
        }

        /// <summary>
        /// Gets the active classes.
        /// </summary>
        public byte[] ActiveClasses
        {
            // The same array instance is returned on every call, so a caller can alter this
            // object's state through it.
            get { return _activeClasses; }
        }

        /// <summary>
        /// Gets the class proportions.
        /// </summary>
        public ushort[] ClassProportions
        {
            get { return _classProportions; }
        }

        /// <summary>
        /// Gets the exclusive trigger.
        /// </summary>
        public ExclusiveTrigger ExclusiveTrigger
        {
            get { return _exclusiveTrigger; }
        }
    }
}
