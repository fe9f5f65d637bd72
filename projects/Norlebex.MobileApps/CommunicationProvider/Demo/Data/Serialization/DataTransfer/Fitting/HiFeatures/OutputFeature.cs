/*
 * Data-contract DTO for an output feature described by integer steps: a minimum, a maximum, an
 * initial step and a step size. All four are required in the XML and are written and read in the
 * order 0 to 3. This is one of the known HiFeature subclasses, so it can appear inside any
 * HiFeature list.
 */
using System.Runtime.Serialization;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Fitting.HiFeatures
{
    [DataContract]
    public sealed class OutputFeature : HiFeature, IOutputFeature
    {
        private OutputFeature()
        {
        }

        [DataMember(IsRequired = true, Order = 0)]
        public int MinStep { get; private set; }

        [DataMember(IsRequired = true, Order = 1)]
        public int MaxStep { get; private set; }

        [DataMember(IsRequired = true, Order = 2)]
        public int InitialStep { get; private set; }

        [DataMember(IsRequired = true, Order = 3)]
        public int StepSize { get; private set; }
    }
}
