/*
 * Event data that carries a fixed list of ActionSide values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.WebServices.Common
{
    public sealed class ActionSidesEventArgs : EventArgs
    {
        public ActionSidesEventArgs(IEnumerable<ActionSide> actionSides)
        {
            // ToList copies the sequence once, so later changes to the caller's sequence don't
            // show here; a null argument throws ArgumentNullException.
            ActionSides = actionSides.ToList();
        }

        public IReadOnlyList<ActionSide> ActionSides { get; private set; }
    }
}
