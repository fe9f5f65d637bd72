namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Internal
{
    /// <summary>
    /// Interface with internal members for an <see cref="IAbsoluteOutputModifier"/>.
    /// </summary>
    public interface IAbsoluteOutputModifierInternal : IAbsoluteOutputModifier
    {
        /// <summary>
        /// Declares the volume step which is currently used to the hearing instruments.
        /// </summary>
        /// <param name="newStep">The volume step.</param>
        void DeclareCurrentStep(sbyte newStep);

        /// <summary>
        /// Declares that the volume has been increased.
        /// </summary>
        /// <param name="numberOfSteps">The increase value.</param>
        void DeclareIncreaseVolume(sbyte numberOfSteps);

        /// <summary>
        /// Declares that the volume has been decreased.
        /// </summary>
        /// <param name="numberOfSteps">The decrease value.</param>
        void DeclareDecreaseVolume(sbyte numberOfSteps);
    }
}
