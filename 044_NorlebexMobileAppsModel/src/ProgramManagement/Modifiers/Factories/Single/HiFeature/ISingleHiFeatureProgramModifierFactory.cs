/*
 * Factory for one modifier type built from a single feature; HiFeatureType names the feature type
 * it expects.
 */
using System;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.HiFeature
{
    /// <summary>
    /// Declared out, so a factory of a derived modifier can be used as one of IProgramModifier.
    /// </summary>
    public interface ISingleHiFeatureProgramModifierFactory<out TProgramModifier> : ISingleProgramModifierFactory<TProgramModifier>
        where TProgramModifier : IProgramModifier
    {
        Type HiFeatureType { get; }
        TProgramModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IHiFeature hiFeature);
    }
}
