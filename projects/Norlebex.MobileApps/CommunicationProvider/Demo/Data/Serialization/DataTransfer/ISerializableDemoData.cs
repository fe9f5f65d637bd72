/*
 * Common base for demo profiles: a default flag and a description text.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer
{
   public interface ISerializableDemoData
   {
      #region Properties

      bool IsDefault { get; }

      string Description { get; }

      #endregion
   }
}
