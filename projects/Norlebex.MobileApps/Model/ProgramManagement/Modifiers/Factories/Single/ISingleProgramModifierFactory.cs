using System;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single
{
    /// <summary>
    /// Base interface for the single program modifier factory.
    /// </summary>
    /// <typeparam name="TProgramModifier">The type of the program modifier.</typeparam>
    public interface ISingleProgramModifierFactory<out TProgramModifier> where TProgramModifier : IProgramModifier
    {
        /// <summary>
        /// Creates a binaural program modifier out of two sided program modifiers.
        /// </summary>
        /// <param name="actionSideDescriptor">The <see cref="IProgramModifierActionSideDescriptor">action side descriptor</see>.</param>
        /// <param name="left">The program modifier for the left side.</param>
        /// <param name="right">The program modifier for the right side.</param>
        /// <returns>A binaural program modifier.</returns>
        TProgramModifier CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IProgramModifier left, IProgramModifier right);

        /// <summary>
        /// Gets the null program modifier for the specific type.
        /// </summary>
        TProgramModifier NullProgramModifier { get; }

        /// <summary>
        /// Gets the type of program modifier for this factory instance.
        /// </summary>
        Type ProgramModifierType { get; }
    }
}
