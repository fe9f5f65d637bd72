using System;

namespace Norlebex.MobileApps.WapLinkPlus
{
    /// <summary>
    /// A master protocol that its owner (the <see cref="WapLinkPlusMaster"/>) closes by disposing it.
    /// </summary>
    internal interface ICloseableMasterProtocol : IMasterProtocol, IDisposable
    {
    }
}
