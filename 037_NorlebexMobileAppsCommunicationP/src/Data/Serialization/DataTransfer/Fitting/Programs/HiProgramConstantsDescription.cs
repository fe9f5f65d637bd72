/*
 * Defines an abstract data-contract base whose only serialized member is a required program
 * instance identifier. The data contract serializer reads and writes it directly through a private
 * field.
 */
using System;
using System.Runtime.Serialization;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Fitting.Programs
{
   /// <summary>
   /// The KnownType list lets the data contract serializer recognise these HiFeatures types when
   /// they appear in an object graph involving this base type.
   /// </summary>
   [DataContract]
   [KnownType(typeof(HiFeatures.DisplayPromoteHint))]
   [KnownType(typeof(HiFeatures.DisplayDontPromoteHint))]
   [KnownType(typeof(HiFeatures.DisplayWarningTooDirectionalInTraffic))]
   [KnownType(typeof(HiFeatures.DisplayRecommendUserDirectionalityFocusFront))]
   [KnownType(typeof(HiFeatures.DisplayRecommendUserDirectionalityFocusOmnidirectional))]
   [KnownType(typeof(HiFeatures.WindControl))]
   [KnownType(typeof(HiFeatures.BinauralizerControl))]
   [KnownType(typeof(HiFeatures.SpatialSenseControl))]
   [KnownType(typeof(HiFeatures.DynamicFineTuningControl))]
   [KnownType(typeof(HiFeatures.TinnitusRelief))]
   [KnownType(typeof(HiFeatures.TvStreamingSetting))]
   [KnownType(typeof(HiFeatures.SoundBalanceControl))]
   [KnownType(typeof(HiFeatures.ReceiverInNoiseControl))]
   [KnownType(typeof(HiFeatures.SideToneMixerControl))]
   [KnownType(typeof(HiFeatures.ConversationEnhancementControl))]
   [KnownType(typeof(HiFeatures.ConversationEnhancementTele))]
   [KnownType(typeof(HiFeatures.DynamicsControl))]
   [KnownType(typeof(HiFeatures.ZoomControl))]
   [KnownType(typeof(HiFeatures.AudibilityEnhancer))]
   [KnownType(typeof(HiFeatures.BassSpeedControl))]
   public abstract class HiProgramConstantsDescription : IHiProgramConstantsDescription
   {
#pragma warning disable 169
      [DataMember(IsRequired = true, Order = 0)]
      private uint programInstanceIdentifier;
#pragma warning restore 169

      public uint ProgramInstanceIdentifier
      {
         get
         {
            // Always throws InvalidOperationException, so the identifier is reachable only through
            // serialization and never through this getter.
            throw new InvalidOperationException("This property should never be accessed!");
         }
      }
   }
}
