/*
 * Collection manager whose disposal can be switched off and back on, with IsDiposingEnabled
 * reporting the current setting.
 */
using Norlebex.MobileApps.Core.Audiological.Shared.Common;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers
{
    public interface IPreventDisposableProgramModifierCollectionManager : IProgramModifierCollectionManagerInternal
    {
        bool IsDiposingEnabled { get; }
        void DisableDispose();
        void EnableDispose();
    }
}
