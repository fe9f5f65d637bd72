/*
 * Builds toggle programs for a single side, for both sides, for an unknown program, or as a null
 * program. Each path turns feature values into program modifier results through the modifier
 * factory and a configuration. It wraps those results in a collection manager and hands that
 * manager, with an identity, to ToggleProgram. Binaural paths build the left and right results
 * separately, then derive combined binaural results from the pair before the manager is created.
 * The factory keeps no state between calls beyond its injected collaborators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.ToggleProgram;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections;

namespace Norlebex.MobileApps.Model.ProgramManagement.Toggle
{
    public sealed class ToggleProgramFactory : IToggleProgramFactory
    {
        private readonly IToggleProgramModifierFactory _toggleProgramModifierFactory;
        private readonly IProgramModifierCollectionManagerFactory _programModifierCollectionManagerFactory;
        private readonly IFittingDataManager _fittingDataManager;
        /// <summary>
        /// Fitted programs build their modifiers from this configuration, together with the
        /// program's and the side's feature values.
        /// </summary>
        private readonly IToggleProgramModifierConfiguration _toggleProgramModifierConfiguration;
        /// <summary>
        /// Unknown programs build their modifiers from this configuration alone, with no feature
        /// values from the fitting data.
        /// </summary>
        private readonly IUnknownToggleProgramModifierConfiguration _unknownToggleProgramModifierConfiguration;

        /// <summary>
        /// Each dependency is passed through Guard.ArgumentNotNull before it is stored, so the
        /// create methods use the fields without further checks.
        /// </summary>
        public ToggleProgramFactory(
            IToggleProgramModifierFactory toggleProgramModifierFactory, 
            IProgramModifierCollectionManagerFactory programModifierCollectionManagerFactory, 
            IToggleProgramModifierConfiguration toggleProgramModifierConfiguration, 
            IUnknownToggleProgramModifierConfiguration unknownToggleProgramModifierConfiguration, 
            IFittingDataManager fittingDataManager)
        {
            _toggleProgramModifierFactory = Guard.ArgumentNotNull(toggleProgramModifierFactory, "toggleProgramModifierFactory");
            _programModifierCollectionManagerFactory = Guard.ArgumentNotNull(programModifierCollectionManagerFactory, "programModifierCollectionManagerFactory");
            _toggleProgramModifierConfiguration = Guard.ArgumentNotNull(toggleProgramModifierConfiguration, "toggleProgramModifierConfiguration");
            _unknownToggleProgramModifierConfiguration = Guard.ArgumentNotNull(unknownToggleProgramModifierConfiguration, "unknownToggleProgramModifierConfiguration");
            _fittingDataManager = Guard.ArgumentNotNull(fittingDataManager, "fittingDataManager");
        }

        /// <summary>
        /// The side must be a defined Side value. The modifiers come from the fitted program's own
        /// features plus that side's global features.
        /// </summary>
        public IToggleProgram CreateToggleProgram(Side side, IFittedToggleProgram fittedToggleProgram)
        {
            Guard.ArgumentIsDefined(side, "side");
            Guard.ArgumentNotNull(fittedToggleProgram, "fittedToggleProgram");

            var programModifierResults = CreateProgramModifierResultsFromFittedProgram(side, fittedToggleProgram);
            var programModifierCollectionManager = _programModifierCollectionManagerFactory.Create(side, programModifierResults);

            return new ToggleProgram(fittedToggleProgram, programModifierCollectionManager);
        }

        /// <summary>
        /// Both programs must share a ProgramType, or an InvalidOperationException is thrown before
        /// any modifiers are built. Each side is built with its own Side value, so left and right
        /// global features stay separate.
        /// </summary>
        public IToggleProgram CreateBinauralToggleProgram(IFittedToggleProgram leftFittedToggleProgram, IFittedToggleProgram rightFittedToggleProgram)
        {
            Guard.ArgumentNotNull(leftFittedToggleProgram, "leftFittedToggleProgram");
            Guard.ArgumentNotNull(rightFittedToggleProgram, "rightFittedToggleProgram");

            EnsureProgramsMatch(leftFittedToggleProgram, rightFittedToggleProgram);

            var leftProgramModifierResults = CreateProgramModifierResultsFromFittedProgram(Side.Left, leftFittedToggleProgram);
            var rightProgramModifierResults = CreateProgramModifierResultsFromFittedProgram(Side.Right, rightFittedToggleProgram);
            // Binaural results are derived from both per-side result sets, so both sides must be
            // built first.
            var binauralModifierResults = CreateBinauralProgramModifiers(leftProgramModifierResults, rightProgramModifierResults);
            var programModifierCollectionManager = _programModifierCollectionManagerFactory.CreateBinaural(leftProgramModifierResults, rightProgramModifierResults, binauralModifierResults);

            // Only the left fitted program becomes the identity. The right program contributes
            // nothing but its modifier results.
            return new ToggleProgram(leftFittedToggleProgram, programModifierCollectionManager);
        }

        /// <summary>
        /// No fitting data is read here, so this works without fitted features for the side. The
        /// result carries ProgramToggleId.Unknown.
        /// </summary>
        public IToggleProgram CreateUnknownToggleProgram(Side side)
        {
            Guard.ArgumentIsDefined(side, "side");

            var programModifierResults = CreateProgramModifierResultsForUnknownToggleProgram(side); 
            var programModifierCollectionManager = _programModifierCollectionManagerFactory.Create(side, programModifierResults);

            return CreateUnknownToggleProgram(programModifierCollectionManager);
        }

        /// <summary>
        /// This mirrors CreateBinauralToggleProgram without a match check, because both sides use
        /// the same unknown configuration.
        /// </summary>
        public IToggleProgram CreateBinauralUnknownToggleProgram()
        {
            var leftProgramModifierResults = CreateProgramModifierResultsForUnknownToggleProgram(Side.Left);
            var rightProgramModifierResults = CreateProgramModifierResultsForUnknownToggleProgram(Side.Right);
            var binauralModifierResults = CreateBinauralProgramModifiers(leftProgramModifierResults, rightProgramModifierResults);
            var programModifierCollectionManager = _programModifierCollectionManagerFactory.CreateBinaural(leftProgramModifierResults, rightProgramModifierResults, binauralModifierResults);

            return CreateUnknownToggleProgram(programModifierCollectionManager);
        }

        /// <summary>
        /// All three result sets are empty, so the manager holds no modifiers. The binaural form is
        /// used even though no side is involved.
        /// </summary>
        public IToggleProgram CreateNullToggleProgram()
        {
            var programModifierCollectionManager = _programModifierCollectionManagerFactory.CreateBinaural(
                Enumerable.Empty<IProgramModifierConfigurationItemResult>(),
                Enumerable.Empty<IProgramModifierConfigurationItemResult>(),
                Enumerable.Empty<IProgramModifierConfigurationItemResult>());

            return new ToggleProgram(ProgramToggleId.Null, programModifierCollectionManager);
        }

        private void EnsureProgramsMatch(IFittedToggleProgram leftToggleProgram, IFittedToggleProgram rightToggleProgram)
        {
            // Only ProgramType is compared. Two programs of the same type with different
            // HiFeatures still pass and are combined.
            if (leftToggleProgram.ProgramType != rightToggleProgram.ProgramType)
            {
                throw new InvalidOperationException("Cannot create a binaural program for mismatched IToggleFittedPrograms.");
            }
        }

        private IEnumerable<IProgramModifierConfigurationItemResult> CreateBinauralProgramModifiers(IEnumerable<IProgramModifierConfigurationItemResult> leftProgramModifierResults, IEnumerable<IProgramModifierConfigurationItemResult> rightProgramModifierResults)
        {
            return _toggleProgramModifierFactory.CreateBinauralProgramModifiers(leftProgramModifierResults, rightProgramModifierResults);
        }

        private IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifierResultsFromFittedProgram(Side side, IFittedToggleProgram fittedToggleProgram)
        {
            // The program's own HiFeatures come first, followed by the side's global features.
            // Concat keeps duplicates, so a feature present in both lists reaches the modifier
            // factory twice. The fitting description lookup happens now, but the concatenation is
            // enumerated only when the factory reads it.
            var hiAdaptationFittingValues = fittedToggleProgram.HiFeatures.Concat(_fittingDataManager.HiFittingDescriptions[side].GlobalFeatures);

            return _toggleProgramModifierFactory.CreateProgramModifiers(_toggleProgramModifierConfiguration, side, hiAdaptationFittingValues);
        }

        private IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifierResultsForUnknownToggleProgram(Side side)
        {
            // This overload takes no feature values, unlike the fitted path.
            return _toggleProgramModifierFactory.CreateProgramModifiers(_unknownToggleProgramModifierConfiguration, side);
        }

        /// <summary>
        /// Shared by the single-side and binaural unknown paths, so both produce the same Unknown
        /// identity.
        /// </summary>
        private IToggleProgram CreateUnknownToggleProgram(IProgramModifierCollectionManager programModifierCollectionManager)
        {
            return new ToggleProgram(ProgramToggleId.Unknown, programModifierCollectionManager);
        }
    }
}
