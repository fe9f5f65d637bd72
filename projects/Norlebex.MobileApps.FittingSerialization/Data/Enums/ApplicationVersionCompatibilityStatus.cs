/*
 * Outcomes of checking serialized data against an application version. They run from missing
 * information, through a required upgrade, to fully compatible, and their implicit values 0 to 5
 * follow that order.
 */
namespace Norlebex.MobileApps.FittingSerialization.Data.Enums
{
    public enum ApplicationVersionCompatibilityStatus
    {
         SerializedVersionForApplicationMissing,
         SerializedApplicationCompatibilityInfoMissing,
         ApplicationUpgradeRequired,
         PotentiallyCompatibleDataSchemaChange,
         CompatibleDataSchemaChange,
         Compatible
    }
}
