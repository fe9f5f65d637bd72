/*
 * Sets up the Android application process. The constructor first installs logging hooks for
 * unhandled .NET exceptions, unobserved task exceptions and uncaught Java throwables, and then
 * runs the bootstrapper with an Android-specific container configurator. That configurator
 * registers the application context and the view factories as singletons. OnCreate then resolves
 * three notification services from CompositionRoot.Container, which relies on the constructor
 * having already bootstrapped the container.
 */
using System;

using Android.App;
using Android.Runtime;
using System.Threading.Tasks;
using Android.Content;
using Norlebex.MobileApps.Bootstrapping;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.ModelServices.Connectivity;
using Norlebex.MobileApps.UserInterface.PairingWorkflow.IntroductionStages;
using Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramViews;
using Norlebex.MobileApps.UserInterface.Services;
using Norlebex.MobileApps.UserInterface.Utility;
using Norlebex.MobileApps.UserInterface.Controls.ProgramSelection.ProgramViews;
using Norlebex.MobileApps.UserInterface.Demo;
using Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramIcons;

namespace Norlebex.MobileApps.UserInterface
{
	[Application(Label = "Remote Control")]
	public sealed class Main : Application
	{		
		public Main(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			// Exception hooks are installed before bootstrapping so failures during startup are
			// also logged; the Java handler then passes the throwable on to the earlier default one.
			AppDomain.CurrentDomain.UnhandledException += HandleUnhandledException;
			TaskScheduler.UnobservedTaskException += HandleUnobservedTaskException;
			Java.Lang.Thread.DefaultUncaughtExceptionHandler = new UncaughtExceptionHandler();
			// Bootstrapping runs in the constructor, so the container is filled before OnCreate
			// and before any activity's field initializers resolve from CompositionRoot.Container.
			BootstrapApplication();
		}

		public override void OnCreate()
		{
			base.OnCreate();
			// Called after base.OnCreate, when the container built in the constructor is ready to
			// resolve from.
			ResolveNotificationServices ();
		}
			

		/// <summary>
		/// Only writes the exception to the console; SetObserved is not called, so after logging
		/// the runtime handles the exception as it would by default.
		/// </summary>
		public static void HandleUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
		{
			Console.WriteLine("UnobservedTaskException: {0}", e.Exception);
		}

		public static void HandleUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			Console.WriteLine("UnhandledException: {0}", e.ExceptionObject);
		}


		/// <summary>
		/// The application context, rather than an activity, is handed to the configurator, and it
		/// becomes the single Context instance registered in the container.
		/// </summary>
		private void BootstrapApplication()
		{
			var projectConfigurator = new ProjectConfiguratorAndroid(ApplicationContext);
			var bootstrapper = new Bootstrapping.Bootstrapper();
            bootstrapper.BootstrapApplication(projectConfigurator);
		}



		/// <summary>
		/// The resolved instances are discarded; the calls exist only so that each service is
		/// constructed at startup rather than on first use.
		/// </summary>
		private static void ResolveNotificationServices()
		{
			//make sure instances are created
			CompositionRoot.Container.Resolve<AccessoryNotConfigurableNotificationService>();
            CompositionRoot.Container.Resolve<IConnectionNotificationService>();
			CompositionRoot.Container.Resolve<StreamerNotificationService>();
		}
	
		/// <summary>
		/// Bridges Java's uncaught-exception callback into .NET so that Java throwables are logged
		/// the same way as .NET exceptions.
		/// </summary>
		private sealed class UncaughtExceptionHandler : Java.Lang.Object, Java.Lang.Thread.IUncaughtExceptionHandler
		{
			// The handler that was the default before this one; it ends the process, so each
			// throwable is passed on to it after it is written.
			private readonly Java.Lang.Thread.IUncaughtExceptionHandler _previousHandler = Java.Lang.Thread.DefaultUncaughtExceptionHandler;

			public void UncaughtException(Java.Lang.Thread thread, Java.Lang.Throwable ex)
			{
				Console.WriteLine("UncaughtException: {0}", ex);
				_previousHandler?.UncaughtException(thread, ex);
			}
		}
	}
	
	public sealed class ProjectConfiguratorAndroid : ContainerConfigurator
	{
		readonly Android.Content.Context _context;

		public ProjectConfiguratorAndroid(Android.Content.Context context)
		{
			// The context is checked through Guard before it is stored for Configure to register.
			_context = Guard.ArgumentNotNull(context, nameof(context));
		}

		/// <summary>
		/// Registers the context instance and four interface-to-implementation pairs as singletons,
		/// so every resolve of one of these types within the container gets the same object.
		/// </summary>
		public override void Configure(IContainerRegistration containerRegistration)
		{
			containerRegistration.RegisterSingletonInstance(_context);
			containerRegistration.RegisterSingleton<IViewFactory, ViewFactory> ();
            containerRegistration.RegisterSingleton<IProgramIconCollection, ProgramIconCollection>();
            containerRegistration.RegisterSingleton<IProgramViewFactory, ProgramViewFactory>();
		    containerRegistration.RegisterSingleton<IDemoOverlayViewFactory, DemoOverlayViewFactory>();
		}
	}
}
