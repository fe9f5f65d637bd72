/*
 * In-process relay whose DeclareActiveToggleProgram only raises ActiveToggleProgramDeclared with
 * the given program. Its status always reads Available, and this class never raises StatusChanged.
 * As a result, modifiers built on it never gain the NotConnected error flag.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider;

namespace Norlebex.MobileApps.Model.ProgramManagement.Toggle
{
    public sealed class DeclareActiveToggleProgramRelay : IDeclareActiveToggleProgramRelay
    {
        #region Construction
        
        public DeclareActiveToggleProgramRelay()
        {
        }
        #endregion

        #region IDeclareActiveToggleProgramRelay

        public event EventHandler<EventArgs<IToggleProgram>> ActiveToggleProgramDeclared;

        public void DeclareActiveToggleProgram(IToggleProgram toggleProgram)
        {
            // The program is passed on as given, including null, with no check.
            ActiveToggleProgramDeclared.Notify(this, new EventArgs<IToggleProgram>(toggleProgram));
        }

        #endregion

        #region IRelay

        public RelayStatus Status
        {
            // The status is fixed, so there is no connection state to track.
            get { return RelayStatus.Available; }
        }
        
        public event EventHandler<EventArgs<RelayStatus>> StatusChanged;
        #endregion
    }
}
