/*
 * Registers Android-specific services in the app's dependency container: the context as a fixed
 * instance, plus three interface mappings for program icons, program views and views, each as a
 * singleton.
 */
using Android.Content;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramIcons;
using Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramViews;
using Norlebex.MobileApps.UserInterface.Controls.ProgramSelection.ProgramViews;
using Norlebex.MobileApps.UserInterface.Utility;

namespace Norlebex.MobileApps.UserInterface
{
    public sealed class ProjectConfiguratorAndroid : ContainerConfigurator
    {
        private readonly Context _context;

        /// <summary>
        /// Internal, so only code in this assembly creates it; the context goes through
        /// Guard.ArgumentNotNull before being stored.
        /// </summary>
        internal ProjectConfiguratorAndroid(Context context)
        {
            _context = Guard.ArgumentNotNull(context, "context");
        }

        public override void Configure(IContainerRegistration containerRegistration)
        {
            // Registering the context lets resolved services take a Context dependency.
            containerRegistration.RegisterSingletonInstance(_context);
            containerRegistration.RegisterSingleton<IProgramIconCollection, ProgramIconCollection>();
            containerRegistration.RegisterSingleton<IProgramViewFactory, ProgramViewFactory>();
            containerRegistration.RegisterSingleton<IViewFactory, ViewFactory>();
        }
    }
}
