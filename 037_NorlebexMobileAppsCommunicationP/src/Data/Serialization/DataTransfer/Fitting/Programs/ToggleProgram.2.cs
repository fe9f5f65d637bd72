/*
 * Adds a toggle program type that carries a toggle id, a translated name, a startup flag and an
 * icon as required serialized members.
 */
using System;
using System.Runtime.Serialization;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Fitting.Programs
{
   [DataContract]
   [KnownType(typeof(StreamingProgram))]
   [KnownType(typeof(ToggleProgram))]
   public class ToggleProgram: Program
   {
      #region Properties

      /// <summary>
      /// Orders 4 to 7 fix the element sequence of these four members within this class's contract.
      /// </summary>
      [DataMember(IsRequired =  true, Order = 4)]
      public ProgramToggleId ProgramToggleId { get; private set; }

      [DataMember(IsRequired =  true, Order = 5)]
      public String TranslatedCustomName { get; private set; }

      [DataMember(IsRequired =  true, Order = 6)]
      public bool IsStartupProgram { get; private set; }

      [DataMember(IsRequired =  true, Order = 7)]
      public ProgramIconId IconId { get; private set; }

      /// <summary>
      /// Has no DataMember attribute, so the serializer neither writes nor reads this array.
      /// </summary>
      public ProgramIconId[] CustomIconIds { get; private set; }

      #endregion

      #region Methods


      // ReSharper restore ParameterHidesMember
      #endregion
      
      
   }
}
