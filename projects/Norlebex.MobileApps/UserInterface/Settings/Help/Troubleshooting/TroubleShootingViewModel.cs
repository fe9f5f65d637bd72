/*
 * Builds a fixed list of ten troubleshooting entries, numbered from 1, and exposes it with the
 * translation manager for the help page.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.ViewModels.Settings.Help.Troubleshooting;

namespace Norlebex.MobileApps.UserInterface.Settings.Help.Troubleshooting
{
    public sealed class TroubleshootingViewModel : ViewModelBase
    {
        /// <summary>
        /// The loop below uses this as an inclusive upper bound, so exactly this many entries are
        /// created.
        /// </summary>
        private const int TroubleshootingItemCount = 10;

        private readonly ITranslationManager _translationManager;
        private readonly IList<ITroubleshootingItemDescriptor> _troubleshootingItemDescriptors =
            new List<ITroubleshootingItemDescriptor>();

        public TroubleshootingViewModel(ITranslationManager translationManager)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");

            // Starts at 1, not 0, so the descriptors carry the indices 1 to 10, in order, in the
            // list.
            for (int index = 1; index <= TroubleshootingItemCount; index++)
            {
                _troubleshootingItemDescriptors.Add(new TroubleshootingItemDescriptor(index));
            }
        }

        public ITranslationManager TranslationManager
        {
            get
            {
                return _translationManager;
            }
        }

        /// <summary>
        /// Exposed as IEnumerable so that callers only see a sequence to iterate over.
        /// </summary>
        public IEnumerable<ITroubleshootingItemDescriptor> TroubleshootingItemDescriptors
        {
            get
            {
                return _troubleshootingItemDescriptors;
            }
        }
    }
}
