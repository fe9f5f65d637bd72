namespace Norlebex.MobileApps.HardwareAbstraction.Serialization
{
    /// <summary>
    /// Object number 65504 is fixed; the spatial setting is stored unchecked.
    /// </summary>
    public class BasSpatialObject : DeviceObjectBase
    {
        /// <summary>
        /// Only BasSpatial has object id 65504.
        /// </summary>
        public BasSpatialObject(BAS_SPATIAL_T basSpatial)
            : base(65504)
        {
            // An enum value outside the named members is kept without error.
            BasSpatial = basSpatial;
        }

        /// <summary>
        /// BAS_SPATIAL_T.
        /// </summary>
        public BAS_SPATIAL_T BasSpatial { get; private set; }
    }
}
