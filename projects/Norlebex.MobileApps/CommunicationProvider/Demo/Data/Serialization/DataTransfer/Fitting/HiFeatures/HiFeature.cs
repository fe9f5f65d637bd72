/*
 * Abstract data-contract base for hearing-instrument feature DTOs. Its KnownType attributes let
 * DataContractSerializer read and write the four listed subclasses wherever a HiFeature is
 * declared, such as the feature lists of the program DTOs.
 */
using System.Runtime.Serialization;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Fitting.HiFeatures
{
  [DataContract]
  [KnownType(typeof(CrosFeature))]
  [KnownType(typeof(MuteFeature))]
  [KnownType(typeof(OutputFeature))]
  [KnownType(typeof(ZoomControlFeature))]
  public abstract class HiFeature : IHiFeature
  {
    protected HiFeature()
    {
    }

    /// <summary>
    /// Not marked IsRequired, so the element may be missing and the property then stays null.
    /// </summary>
    [DataMember]
    public HiFeatureConstraints HiFeatureConstraints { get; private set; }
  }
}
