/*
 * Application class whose constructor runs before any activity exists. The constructor installs
 * console logging for unhandled .NET exceptions, unobserved task exceptions and uncaught Java
 * throwables, and then bootstraps the composition container. OnCreate sets the default font and
 * resolves the notification services from that container. Fragments resolve their view models from
 * the container when they are constructed, so the bootstrap here has to finish before any screen
 * is created.
 */
using System;
using Android.App;
using Android.Runtime;
using Calligraphy;
using Java.Lang;
using Norlebex.MobileApps.Bootstrapping;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.UserInterface.Services;
using Thread = Java.Lang.Thread;
using Task = System.Threading.Tasks.Task;
using TaskScheduler = System.Threading.Tasks.TaskScheduler;
using UnobservedTaskExceptionEventArgs = System.Threading.Tasks.UnobservedTaskExceptionEventArgs;

namespace Norlebex.MobileApps.UserInterface
{
    [Application(Label = "remoteHD")]
    public sealed class Main : Application
    {
        public Main(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            // The handlers are attached before bootstrapping, so an exception thrown while the
            // container is built is also written to the console.
            AppDomain.CurrentDomain.UnhandledException += HandleUnhandledException;
            TaskScheduler.UnobservedTaskException += HandleUnobservedTaskException;

            // The Java handler writes the throwable to the console, then passes it on to the
            // earlier default handler.
            Thread.DefaultUncaughtExceptionHandler = new UncaughtExceptionHandler();

            BootstrapApplication();
        }

        /// <summary>
        /// The earlier handler is read in a field initializer, which runs while this object is
        /// constructed and so before the constructor assigns it as the default. It therefore
        /// captures the handler that was in place, not this one.
        /// </summary>
        private sealed class UncaughtExceptionHandler : Java.Lang.Object, Thread.IUncaughtExceptionHandler
        {
            // The handler that was the default before this one; it ends the process, so each
            // throwable is passed on to it after it is written.
            private readonly Thread.IUncaughtExceptionHandler _previousHandler = Thread.DefaultUncaughtExceptionHandler;

            public void UncaughtException(Thread thread, Throwable ex)
            {
                Console.WriteLine("UncaughtException: {0}", ex);
                _previousHandler?.UncaughtException(thread, ex);
            }
        }

        public override void OnCreate()
        {
            base.OnCreate();
            CalligraphyConfig.InitDefault(GetCalligraphyConfig());

            // The resolved instances are not kept; the calls are made at application start only
            // for what resolving does inside the container.
            ResolveNotificationServices();
        }

        public static void HandleUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            Console.WriteLine("UnobservedTaskException: {0}", e.Exception);
        }

        public static void HandleUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Console.WriteLine("UnhandledException: {0}", e.ExceptionObject);
        }

        private void BootstrapApplication()
        {
            var projectConfigurator = new ProjectConfiguratorAndroid(ApplicationContext);
            var bootstrapper = new Bootstrapper();

            bootstrapper.BootstrapApplication(projectConfigurator);
        }

        private static void ResolveNotificationServices()
        {
            CompositionRoot.Container.Resolve<IConnectionNotificationService>();
            CompositionRoot.Container.Resolve<IStreamerNotificationService>();
        }

        private CalligraphyConfig GetCalligraphyConfig()
        {
            // The path is relative to the app's assets, and Calligraphy applies this font to text
            // views that name no font of their own.
            return new CalligraphyConfig.Builder()
                .SetDefaultFontPath("Fonts/Arimo-Regular.ttf")
                .Build();
        }
    }
}
