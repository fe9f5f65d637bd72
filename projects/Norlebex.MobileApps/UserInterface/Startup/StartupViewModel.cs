/*
 * Gives the start page access to the connection settings and the demo settings, both taken from
 * services passed to the constructor.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Startup;

namespace Norlebex.MobileApps.UserInterface.Startup
{
    /// <summary>
    /// ViewModel for the start page
    /// </summary>
    public sealed class StartupViewModel : ViewModelBase
    {
        private readonly IConnectionService _connectionService;
        private readonly IDemoService _demoService;

        /// <summary>
        /// Constructor for the StartupViewModel
        /// </summary>
        /// <param name="connectionService">connection service</param>
        /// <param name="demoService">demo service</param>
        public StartupViewModel(IConnectionService connectionService, IDemoService demoService)
        {
            // A null service fails at construction through Guard rather than later, when the
            // getters below are read.
            _connectionService = Guard.ArgumentNotNull(connectionService, "connectionService");
            _demoService = Guard.ArgumentNotNull(demoService, "demoService");
        }

        /// <summary>
        /// Gets the <see cref="IConnectionSettings"/>
        /// </summary>
        public IConnectionSettings ConnectionSettings
        {
            get
            {
                return _connectionService.Settings;
            }
        }

        /// <summary>
        /// Gets the <see cref="ITranslationManager"/>
        /// </summary>
        public ITranslationManager TranslationManager
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Read through from the demo service on each access, so the start page sees its current
        /// demo settings.
        /// </summary>
        public IDemoSettings DemoSettings
        {
            get
            {
                return _demoService.Settings;
            }
        }
    }
}
