/*
 * Names a demo device and flags whether it is the default one.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Communication
{
   public interface IDeviceDescription
   {
      #region Properties

      string DeviceName { get; }

      bool IsDefault { get; }

      #endregion
   }
}
