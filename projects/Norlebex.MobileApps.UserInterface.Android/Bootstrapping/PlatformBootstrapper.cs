/*
 * Starts the Android app in a fixed order. First it sets up static helpers for main-thread
 * dispatch, logging and event tasks, then configures the container from the caller's
 * configurators. It then resolves several services eagerly, and finally resolves and initializes
 * the communication coordinator. Later steps read the container through the static
 * CompositionRoot.Container rather than through the local instance.
 */
using Norlebex.MobileApps.AppService;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Logging.LogWriters;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.Model.StreamerManagement;
using Norlebex.MobileApps.UserInterface.Services;
using System.Collections.Generic;
using Norlebex.MobileApps.Analytics;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;

namespace Norlebex.MobileApps.Bootstrapping
{
	public sealed class PlatformBootstrapper
	{
		public void Bootstrap(IEnumerable<IContainerConfigurator> containerConfigurators)
		{
			// A null sequence fails here, before any static helper is initialized.
			Guard.ArgumentNotNull(containerConfigurators, "containerConfigurators");

			Initialize();
			var compositionRoot = new CompositionRoot();
			compositionRoot.ConfigureContainer(containerConfigurators);
			// This step resolves from CompositionRoot.Container, so it must run after
			// ConfigureContainer.
			ServiceLocatorAntiPatternWorkAround();

			InitializeCommunication();
		}

		private void Initialize()
		{
			MainThreadDispatcher.Initialize(new DeviceMainThreadDispatcher());
			LogService.Initialize(new ConsoleLogWriter(), new CurrentThreadIdentifierFactory());
			EventTaskHelpers.Initialize(new EventHandlerFactory());
		}

		/// <summary>
		/// The resolved instances are discarded. These calls only make the container construct
		/// these four services before communication starts.
		/// </summary>
		private void ServiceLocatorAntiPatternWorkAround()
		{
			CompositionRoot.Container.Resolve<IStreamerManager>();
			CompositionRoot.Container.Resolve<IStreamingProgramManager>();
			CompositionRoot.Container.Resolve<ILanguageService>();
			CompositionRoot.Container.Resolve<IAnalyticsGlobalConfiguration>();
		}

		private void InitializeCommunication()
		{
			var _communicationCoordinator = CompositionRoot.Container.Resolve<ICommunicationCoordinator>();
			_communicationCoordinator.Initialize();
		}
	}
}
