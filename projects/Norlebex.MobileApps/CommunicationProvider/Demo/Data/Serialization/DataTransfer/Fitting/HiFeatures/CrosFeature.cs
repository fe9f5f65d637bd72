/*
 * Data contract for a CROS feature's demo values: the step range, the initial step, the step size
 * and whether the mic can be muted. Every member is required, so the data contract serializer
 * rejects input that lacks any of them. The serializer fills the private setters.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Fitting.HiFeatures
{
    [DataContract]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Class instantiates a lot object - in this case data object - and this is needed for data deserialization.")]
    public sealed class CrosFeature : HiFeature, ICrosFeature
    {
        /// <summary>
        /// Order fixes the element sequence, which follows the HiFeature base members. Nothing in
        /// this class ties MinStep, MaxStep and InitialStep together.
        /// </summary>
        [DataMember(IsRequired = true, Order = 0)]
        public int MinStep { get; private set; }

        [DataMember(IsRequired = true, Order = 1)]
        public int MaxStep { get; private set; }

        [DataMember(IsRequired = true, Order = 2)]
        public int InitialStep { get; private set; }

        [DataMember(IsRequired = true, Order = 3)]
        public int StepSize { get; private set; }

        [DataMember(IsRequired = true, Order = 4)]
        public bool CanMicBeMuted { get; private set; }
    }
}
