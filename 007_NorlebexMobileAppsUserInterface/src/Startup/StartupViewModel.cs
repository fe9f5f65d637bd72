/*
 * Exposes the connection settings and demo settings to the startup screen. Each property reads its
 * injected service on every access, and both services are checked through `ArgumentNotNull` in the
 * constructor.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.ModelServices.Services;

namespace Norlebex.MobileApps.UserInterface.Startup
{
    public sealed class StartupViewModel
    {
        private readonly IConnectionService _connectionService;
        private readonly IDemoService _demoService;

        public StartupViewModel(IConnectionService connectionService, IDemoService demoService)
        {
            _connectionService = connectionService.ArgumentNotNull(nameof(connectionService));
            _demoService = demoService.ArgumentNotNull(nameof(demoService));
        }

        public IConnectionSettings ConnectionSettings { get { return _connectionService.Settings; } }

        public IDemoSettings DemoSettings { get { return _demoService.Settings; } }
    }
}
