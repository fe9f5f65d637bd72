/*
 * Carries the serialized data for one fitted device: its scalar identity first, then its global
 * features, toggle programs and streaming programs. The data contract serializer fills concrete
 * List properties, and interface-typed getters expose them as sequences to IHiFittingDescription
 * consumers. A private constructor and private setters leave the serializer to populate instances.
 */
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Common;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Fitting.Programs;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Fitting
{
   [DataContract]
   public sealed class HiFittingDescription : IHiFittingDescription
   {
      #region Constructors

      /// <summary>
      /// Private, so outside code cannot construct instances; the data contract serializer does not
      /// call constructors when it creates the object.
      /// </summary>
      HiFittingDescription() { }

      #endregion

      #region Properties

      [DataMember(IsRequired = true, Order = 0)]
      public Side Side { get; private set; }

      [DataMember(IsRequired = true, Order = 1)]
      public string HiType { get; private set; }

      [DataMember(IsRequired = true, Order = 2)]
      public Version HiVersion { get; private set; }

      [DataMember(IsRequired = true, Order = 3)]
      public PrivateLabel PrivateLabel { get; private set; }

      /// <summary>
      /// Falls back to an empty sequence when the list was never set, so callers can enumerate it
      /// without a null check. TogglePrograms and StreamingPrograms follow the same rule.
      /// </summary>
      public IEnumerable<IHiFeature> GlobalHiFeatures
      {
         get { return GlobalHiFeaturesSerializedProperty ?? Enumerable.Empty<IHiFeature>(); }
      }

      public IEnumerable<IToggleProgramDescription> TogglePrograms
      {
         get { return ToggleProgramsSerializedProperty ?? Enumerable.Empty<IToggleProgramDescription>(); }
      }

      public IEnumerable<IStreamingProgramDescription> StreamingPrograms
      {
         get { return StreamingProgramsSerializedProperty ?? Enumerable.Empty<IStreamingProgramDescription>(); }
      }

      /// <summary>
      /// Name maps the element to GlobalHiFeatures, matching SerializedXmlElementNames, so the XML
      /// omits the SerializedProperty suffix. Orders 4 to 6 place the three lists after the scalar
      /// members.
      /// </summary>
      [DataMember(Name = "GlobalHiFeatures", IsRequired = true, Order = 4)]
      public List<HiFeature> GlobalHiFeaturesSerializedProperty { get; private set; }

      [DataMember(Name = "TogglePrograms", IsRequired = true, Order = 5)]
      public List<ToggleProgram> ToggleProgramsSerializedProperty { get; private set; }

      [DataMember(Name = "StreamingPrograms", IsRequired = true, Order = 6)]
      public List<StreamingProgram> StreamingProgramsSerializedProperty { get; private set; }

      #endregion
   }
}
