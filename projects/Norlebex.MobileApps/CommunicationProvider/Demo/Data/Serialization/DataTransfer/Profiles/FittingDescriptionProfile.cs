/*
 * A fitting demo profile that serializes a default flag, a description, device data and a fitting
 * description, in that element order.
 */
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Communication;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Communication;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Fitting;
using System.Runtime.Serialization;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Profiles
{
   /// <summary>
   /// The contract name matches the root element name DemoFittingDescriptionProfile kept in
   /// SerializedXmlElementNames.
   /// </summary>
   [DataContract(Name = "DemoFittingDescriptionProfile")]
   public sealed class FittingDescriptionProfile : IFittingDescriptionProfile
   {
      #region Constructors
      
      FittingDescriptionProfile() { }

      #endregion

      #region Properties

      [DataMember(IsRequired = true, Order = 0)]
      public bool IsDefault { get; private set; }

      [DataMember(IsRequired = true, Order = 1)]
      public string Description { get; private set; }

      /// <summary>
      /// Returns the concrete serialized property as its interface type. Unlike
      /// HiFittingDescription's lists, there is no empty fallback, so an unset value comes back as
      /// null.
      /// </summary>
      public IDeviceDescription DeviceData { get { return DeviceDataSerializedProperty; } }

      public IFittingDescription FittingDescription { get { return FittingDescriptionSerializedProperty; } }

      /// <summary>
      /// Name keeps the XML element as DeviceData, matching SerializedXmlElementNames, while the C#
      /// property carries the SerializedProperty suffix.
      /// </summary>
      [DataMember(Name = "DeviceData", IsRequired = true, Order = 2)]
      public DeviceDescription DeviceDataSerializedProperty { get; private set; }

      [DataMember(Name = "FittingDescription", IsRequired = true, Order = 3)]
      public FittingDescription FittingDescriptionSerializedProperty { get; private set; }

      #endregion
   }
}
