/*
 * Builder contract with a single operation that clears the values it has collected.
 */
namespace Norlebex.MobileApps.Web.Common
{
    public interface IWebOperationBuilder
    {
        void ClearValues();
    }
}
