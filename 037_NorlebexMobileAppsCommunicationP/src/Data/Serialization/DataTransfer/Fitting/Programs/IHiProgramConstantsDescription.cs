/*
 * Exposes a program instance identifier as a read-only unsigned integer.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Fitting.Programs
{
   public interface IHiProgramConstantsDescription
   {
      uint ProgramInstanceIdentifier { get; }
   }
}
