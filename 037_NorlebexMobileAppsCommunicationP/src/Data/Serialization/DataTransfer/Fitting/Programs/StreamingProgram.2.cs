/*
 * Adds a streaming program type whose single serialized member records its access type.
 */
using System.Runtime.Serialization;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Fitting.Programs
{
   [DataContract]
   [KnownType(typeof(StreamingProgram))]
   [KnownType(typeof(ToggleProgram))]
   public class StreamingProgram : Program
   {
      #region Constructors

      #endregion

      #region Properties

      /// <summary>
      /// IsRequired makes the serializer reject input without this element. The private setter
      /// leaves the serializer as the only writer of the value.
      /// </summary>
      [DataMember(IsRequired =  true, Order = 4)]
      public StreamingProgramAccessType StreamingProgramAccessType { get; private set; }

      // ReSharper restore ParameterHidesMember
      #endregion

      #region Methods
      #endregion
      
      
   }
}
