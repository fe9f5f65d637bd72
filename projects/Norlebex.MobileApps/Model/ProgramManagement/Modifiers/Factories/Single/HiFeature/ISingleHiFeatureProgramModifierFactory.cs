using System;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.HiFeature
{
    /// <summary>
    /// Describes a factory which creates program modifiers depending on a HiFeature.
    /// </summary>
    public interface ISingleHiFeatureProgramModifierFactory<out TProgramModifier> : ISingleProgramModifierFactory<TProgramModifier>
        where TProgramModifier : IProgramModifier
    {
        /// <summary>
        /// Creates a program modifier depending on a HiFeature.
        /// </summary>
        /// <param name="actionSideDescriptor">The <see cref="IProgramModifierActionSideDescriptor">action side descriptor</see>.</param>
        /// <param name="hiFeature">The referenced <see cref="IHiFeature"/>.</param>
        /// <returns>A new program modifier.</returns>
        TProgramModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IHiFeature hiFeature);

        /// <summary>
        /// Gets the type of the hi feature for the factory instance.
        /// </summary>
        Type HiFeatureType { get; }
    }
}
