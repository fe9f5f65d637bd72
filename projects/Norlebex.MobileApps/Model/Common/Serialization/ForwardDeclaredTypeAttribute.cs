using System;

namespace Norlebex.MobileApps.Model.Common.Serialization
{
    /// <summary>
    /// Marks a type that is declared here and implemented in another layer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public sealed class ForwardDeclaredTypeAttribute : Attribute
    {
    }
}
