/*
 * Holds one side's validity flag and microphone mute state, both changed only through Update.
 */
using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
  public sealed class MuteSettings : ValidatableSettingsBase, IMuteSettings
  {
    private bool _isMicrophoneMuted;

    public bool IsMicrophoneMuted
    {
      get { return _isMicrophoneMuted; }
    }

    public bool Update(bool isValid, bool isMicrophoneMuted)
    {
      // Both values are always set, each notifying on its own. The method returns true if either
      // one changed, which is what UpdateSettings checks.
      var hasChanges = false;

      hasChanges |= UpdateIsValid(isValid);
      hasChanges |= this.ChangeAndNotify(ref _isMicrophoneMuted, isMicrophoneMuted, "IsMicrophoneMuted");

      return hasChanges;
    }
  }
}
