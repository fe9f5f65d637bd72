/*
 * Describes one toggle program from fitting data. It holds the program type, a numeric instance
 * identifier, a translated name, an icon, a startup flag and its features. Its ProgramToggleId is
 * the same type that the toggle relays accept and report.
 */
using System.Collections.Generic;

using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;


namespace Norlebex.MobileApps.CommunicationProvider.Fitting
{
    public interface IFittedToggleProgram
    {
        //------------------------------------------------------------------------------------------------
        //  Properties
        //------------------------------------------------------------------------------------------------
        #region Properties

        ProgramType ProgramType { get; }


        uint ProgramInstanceIdentifier { get; }


        ProgramToggleId ProgramToggleId { get; }


        string TranslatedCustomName { get; }


        bool IsStartupProgram { get; }


        ProgramIconId IconId { get; }


        IEnumerable<IHiFeature> HiFeatures { get; }
        #endregion
    }
}
