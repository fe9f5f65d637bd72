/*
 * A chainable builder: WithHiid and WithPrivateLabel return the builder, and Build then gives the
 * IGetMediaInfoOperation.
 */
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Web.Common;

namespace Norlebex.MobileApps.Web.SupportMedia
{
    public interface IGetMediaInfoOperationBuilder : IWebOperationBuilder
    {
        IGetMediaInfoOperation Build();

        IGetMediaInfoOperationBuilder WithHiid(string hiid);

        IGetMediaInfoOperationBuilder WithPrivateLabel(PrivateLabel privateLabel);
    }
}
