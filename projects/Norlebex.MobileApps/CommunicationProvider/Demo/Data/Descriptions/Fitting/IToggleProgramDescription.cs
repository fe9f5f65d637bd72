using Norlebex.MobileApps.Model.Fitting;
using System;
using System.Collections.Generic;
using Norlebex.MobileApps.CommunicationProvider.Demo.Utility;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting
{
   /// <summary>
   /// Program selectable by toggling, with its identifiers, name, icon and features.
   /// </summary>
   public interface IToggleProgramDescription
   {
      #region Properties

      ProgramType ProgramType { get; }

      /// <summary>
      /// Gets the program instance identifier.
      /// </summary>
      /// <value>The program instance identifier.</value>
      uint ProgramInstanceIdentifier { get; }

      /// <summary>
      /// Gets the program toggle identifier.
      /// </summary>
      /// <value>The program toggle identifier.</value>
      ProgramToggleId ProgramToggleId { get; }

      /// <summary>
      /// Gets the translated custom name.
      /// </summary>
      /// <value>The translated custom name.</value>
      String TranslatedCustomName { get; }

      /// <summary>
      /// Gets if this program is a startup program.
      /// </summary>
      /// <value>
      /// <c>true</c> if this is a startup program; otherwise, <c>false</c>.
      /// </value>
      bool IsStartupProgram { get; }

      /// <summary>
      /// Gets the icon identifier.
      /// </summary>
      /// <value>The icon identifier.</value>
      ProgramIconId IconId { get; }

      IEnumerable<IHiFeature> HiFeatures { get; }

      #endregion
   }
}
