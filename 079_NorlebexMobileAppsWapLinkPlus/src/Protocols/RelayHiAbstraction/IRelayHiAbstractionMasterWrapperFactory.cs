/*
 * Marker interface that binds the generic wrapper factory to the relay HI wrapper type.
 */
namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction
{
   public interface IRelayHiAbstractionMasterWrapperFactory : IProtocolWrapperFactory<IRelayHiAbstractionMasterWrapper>
   {
   }
}
