/*
 * Disposable lookup of streamer modifiers by their type, limited to reference types implementing
 * IStreamerModifier.
 */
using System;
using Norlebex.MobileApps.Model.Common.Modifiers;

namespace Norlebex.MobileApps.Model.StreamerManagement.Modifiers.CollectionManagers
{
    public interface IStreamerModifierCollectionManager : IDisposable
    {
        TProgramModifier GetStreamerModifier<TProgramModifier>() where TProgramModifier : class, IStreamerModifier;
    }
}
