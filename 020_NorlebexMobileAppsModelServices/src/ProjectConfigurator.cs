/*
 * Adds pairing setup to an IoC container by mapping IPairingConfiguration to PairingConfiguration.
 */
using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.ModelServices.Configuration;


namespace Norlebex.MobileApps.ModelServices
{
   public sealed class ProjectConfigurator : ContainerConfigurator
   {
       #region Constructors

       public ProjectConfigurator()
       {
       }

       #endregion


       #region Overrides of ContainerConfigurator

       public override void Configure(IContainerRegistration containerRegistration)
       {
           // Requests for IPairingConfiguration through this registration are tied to the
           // PairingConfiguration class, which has no constructor parameters.
           containerRegistration.Register<IPairingConfiguration, PairingConfiguration>();
       }

       #endregion
   }
}
