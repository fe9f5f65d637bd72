/*
 * Internal side of the absolute output modifier, for declaring the current step or a volume
 * change.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Internal
{
    public interface IAbsoluteOutputModifierInternal : IAbsoluteOutputModifier
    {
        /// <summary>
        /// Steps are signed bytes, from -128 to 127.
        /// </summary>
        void DeclareCurrentStep(sbyte newStep);

        void DeclareIncreaseVolume(sbyte numberOfSteps);

        void DeclareDecreaseVolume(sbyte numberOfSteps);
    }
}
