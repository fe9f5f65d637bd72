namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization
{ 
   /// <summary>
   ///    Hard coded element names of the serialized XML strings.
   /// </summary>
   public static class SerializedXmlElementNames
   {
      #region Properties

      /// <summary>
      ///    Gets the discovery profile.
      /// </summary>
      public static class DiscoveryProfile
      {
         #region Properties

         /// <summary>
         /// These names must match the data contract and member names used in the XML, or lookups
         /// by element name fail to find them.
         /// </summary>
         public const string RootElementName = "DemoDiscoveryProfile";
         public const string DiscoveredDeviceDescriptionsElementName = "DiscoveredDevices";

         #endregion
      }

      /// <summary>
      ///    Gets the fitting description profile.
      /// </summary>
      public static class FittingDescriptionProfile
      {
         #region Properties

         /// <summary>
         /// Same as the DataContract name on FittingDescriptionProfile; both must change together.
         /// </summary>
         public const string RootElementName = "DemoFittingDescriptionProfile";
         public const string DeviceDataElementName = "DeviceData";
         public const string FittingDescriptionElementName = "FittingDescription";

         /// <summary>
         ///    Gets the fitting description profile fitting description.
         /// </summary>
         public static class FittingDescription
         {
            public const string HiFittingDescriptionsElementName = "HiFittingDescriptions";

            /// <summary>
            ///    Gets the fitting description profile fitting description Hi fitting description.
            /// </summary>
            public static class HiFittingDescription
            {
               /// <summary>
               /// These match the Name values given to the serialized list members of
               /// HiFittingDescription.
               /// </summary>
               public const string ToggleProgramsElementName = "TogglePrograms";
               public const string StreamingProgramsElementName = "StreamingPrograms";
               public const string GlobalFeaturesElementName = "GlobalHiFeatures";

               public static class HiFeature
               {
                  public static class ZoomControl
                  {
                     public const string RangeElementName = "Range";
                  }
               }

               // ReSharper disable once UnusedMember.Global
               public static class Program
               {
                  public const string HiFeaturesElementName = "HiFeatures";
               }
            }
         }

         #endregion
      }

      /// <summary>
      ///    Gets the stream description profile.
      /// </summary>
      public static class StreamDescriptionProfile
      {
         #region Properties

         /// <summary>
         /// Root element name used for stream profiles in the XML.
         /// </summary>
         public const string RootElementName = "DemoStreamProfile";
         public const string StreamQueryDescriptionElementName = "StreamQueryDescription";

         /// <summary>
         ///    Gets the stream description profile stream description.
         /// </summary>
         public static class StreamQueryDescription
         {
            public const string StreamDescriptionsElementName = "StreamDescriptions";
         }

         #endregion
      }

      /// <summary>
      ///    Gets the accessory configuration description profile.
      /// </summary>
      public static class AccessoryConfigurationDescriptionProfile
      {
         #region Properties

         /// <summary>
         /// Root element name used for accessory configuration profiles in the XML.
         /// </summary>
         public const string RootElementName = "DemoAccessoryConfigurationProfile";
         public const string AccessoryConfigurationDescriptionElementName = "AccessoryConfigurationDescription";

         /// <summary>
         ///    Gets the accessory configuration description profile accessory configuration description.
         /// </summary>
         public static class AccessoryConfigurationDescription
         {
            #region Properties

            public const string DialingFunctionsElementName = "DialingFunctions";
            public const string DuringCallFunctionsElementName = "DuringCallFunctions";

            #endregion
         }

         #endregion
      }

      #endregion
   }
}
