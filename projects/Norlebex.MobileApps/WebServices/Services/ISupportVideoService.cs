/*
 * Gives settings per ActionSide and a command that starts a video query. SettingsUpdated carries a
 * list of sides, and QueryFailed carries a QueryFailure reason.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.WebServices.Common;

namespace Norlebex.MobileApps.WebServices.Services
{
    public interface ISupportVideoService
    {
        event EventHandler<ActionSidesEventArgs> SettingsUpdated;

        event EventHandler<EventArgs<QueryFailure>> QueryFailed;

        ISupportVideoSettings GetSettings(ActionSide actionSide);

        ICommand QueryVideosCommand { get; }
    }
}
