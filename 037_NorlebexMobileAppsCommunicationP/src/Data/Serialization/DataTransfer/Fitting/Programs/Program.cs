/*
 * Declares the partial data-contract base for programs. StreamingProgram and ToggleProgram are
 * registered as known types, so either can be serialized and deserialized through a Program-typed
 * reference.
 */
using Norlebex.MobileApps.Model.Fitting;
using System;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting;
using System.Runtime.Serialization;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Fitting.Programs
{
   [DataContract]
   [KnownType(typeof(StreamingProgram))]
   [KnownType(typeof(ToggleProgram))]
   // ReSharper disable once ClassTooBig
   public partial class Program : IProgram
   {
      #region Properties

      private String internalCultureName;
      /// <summary>
      /// Returns the private field unchanged and has no setter.
      /// </summary>
      public String InternalCultureName
      {
         get
         {
            return internalCultureName;
         }
      }

      

      // ReSharper restore ParameterHidesMember
      #endregion

      #region Methods
      #endregion
      
      
   }
}
