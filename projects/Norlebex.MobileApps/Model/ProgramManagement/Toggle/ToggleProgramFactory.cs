/*
 * Builds toggle programs for one ear side, for both sides together, for a program whose type is
 * unknown, or as an empty placeholder. Each path turns its input into modifier results through the
 * toggle modifier factory, wraps those results in a collection manager from the collection manager
 * factory, and passes that manager to a new ToggleProgram. Fitted programs use the fitted
 * configuration together with their own features and that side's global features, while unknown
 * programs use the separate unknown configuration with no features. The binaural paths build left
 * and right results first, then combined results derived from both, and pass all three sets to one
 * binaural manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.CommunicationProvider.Fitting;

using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.ToggleProgram;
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
        /// Configuration used only for programs built from fitted data; the unknown paths use the
        /// configuration in the next field instead.
        /// </summary>
        private readonly IToggleProgramModifierConfiguration _toggleProgramModifierConfiguration;
        private readonly IUnknownToggleProgramModifierConfiguration _unknownToggleProgramModifierConfiguration;

        public ToggleProgramFactory(IToggleProgramModifierFactory toggleProgramModifierFactory, 
                                    IProgramModifierCollectionManagerFactory programModifierCollectionManagerFactory,                                     
                                    IToggleProgramModifierConfiguration toggleProgramModifierConfiguration,
                                    IUnknownToggleProgramModifierConfiguration unknownToggleProgramModifierConfiguration,
                                    IFittingDataManager fittingDataManager)
        {
            _toggleProgramModifierFactory = toggleProgramModifierFactory.ArgumentNotNull("toggleProgramModifierFactory,");
            _programModifierCollectionManagerFactory = programModifierCollectionManagerFactory.ArgumentNotNull("programModifierCollectionManagerFactory");
            _toggleProgramModifierConfiguration = toggleProgramModifierConfiguration.ArgumentNotNull("toggleProgramModifierConfiguration");
            _unknownToggleProgramModifierConfiguration = unknownToggleProgramModifierConfiguration.ArgumentNotNull("unknownToggleProgramModifierConfiguration");
            _fittingDataManager = fittingDataManager.ArgumentNotNull("fittingDataManager");
        }

        /// <summary>
        /// Produces a single-side program whose modifiers come from the fitted program's features
        /// merged with the global features of the same side.
        /// </summary>
        public IToggleProgram CreateToggleProgram(Side side, IFittedToggleProgram fittedToggleProgram)
        {
            // The side is checked before use because it later indexes the fitting descriptions and
            // is passed on to both factories.
            side.ArgumentIsDefined("side");
            fittedToggleProgram.ArgumentNotNull("fittedToggleProgram");
            var programModifierCollectionManager = _programModifierCollectionManagerFactory.Create(side, CreateProgramModifierResultsFromFittedProgram(side, fittedToggleProgram));

            // The program is built around the fitted program itself, so its identity comes from
            // that fitted data rather than from a fixed id.
            return new ToggleProgram(fittedToggleProgram, programModifierCollectionManager);
        }

        public IToggleProgram CreateBinauralToggleProgram(IFittedToggleProgram leftFittedToggleProgram, IFittedToggleProgram rightFittedToggleProgram)
        {
            leftFittedToggleProgram.ArgumentNotNull("leftFittedToggleProgram");
            rightFittedToggleProgram.ArgumentNotNull("rightFittedToggleProgram");

            // Only ProgramType is compared, so two fitted programs that differ in other respects
            // still pass; a mismatch throws before any modifier work is done.
            EnsureProgramsMatch(leftFittedToggleProgram, rightFittedToggleProgram);

            var leftProgramModifierResults = CreateProgramModifierResultsFromFittedProgram(Side.Left, leftFittedToggleProgram);
            var rightProgramModifierResults = CreateProgramModifierResultsFromFittedProgram(Side.Right, rightFittedToggleProgram);
            // The combined results depend on both per-side sets, so they can only be built after
            // the left and right results.
            var binauralProgramModifierResults = CreateBinauralProgramModifiers(leftProgramModifierResults, rightProgramModifierResults);

            var collectionManager = _programModifierCollectionManagerFactory.CreateBinaural(leftProgramModifierResults, rightProgramModifierResults, binauralProgramModifierResults);
            // Only the left fitted program is handed to ToggleProgram; the right one contributes
            // solely through its modifier results.
            return new ToggleProgram(leftFittedToggleProgram, collectionManager);
        }

        public IToggleProgram CreateUnknownToggleProgram(Side side)
        {
            side.ArgumentIsDefined("side");            
            var programModifierCollectionManager = _programModifierCollectionManagerFactory.Create(side, CreateProgramModifierResultsForUnknownToggleProgram(side));

            return CreateUnknownToggleProgram(programModifierCollectionManager);
        }

        /// <summary>
        /// No side check is needed here because both sides are fixed to Left and Right.
        /// </summary>
        public IToggleProgram CreateBinauralUnknownToggleProgram()
        {
            var leftProgramModifierResults = CreateProgramModifierResultsForUnknownToggleProgram(Side.Left);
            var rightProgramModifierResults = CreateProgramModifierResultsForUnknownToggleProgram(Side.Right);
            var binauralProgramModifierResults = CreateBinauralProgramModifiers(leftProgramModifierResults, rightProgramModifierResults);

            var programModifierCollectionManager = _programModifierCollectionManagerFactory.CreateBinaural(leftProgramModifierResults, rightProgramModifierResults, binauralProgramModifierResults);
            return CreateUnknownToggleProgram(programModifierCollectionManager);
        }

        public IToggleProgram CreateNullToggleProgram()
        {
            // Passing three empty sequences yields a binaural manager that holds no left, right or
            // combined modifiers.
            var programModifierCollectionManager = _programModifierCollectionManagerFactory.CreateBinaural(Enumerable.Empty<IProgramModifierConfigurationItemResult>(), Enumerable.Empty<IProgramModifierConfigurationItemResult>(), Enumerable.Empty<IProgramModifierConfigurationItemResult>());
            // The id is the default value of ProgramToggleId, not the Unknown id that the unknown
            // paths use.
            return new ToggleProgram(default(ProgramToggleId), programModifierCollectionManager);
        }

        private void EnsureProgramsMatch(IFittedToggleProgram leftToggleProgram, IFittedToggleProgram rightToggleProgram)
        {
            if (leftToggleProgram.ProgramType != rightToggleProgram.ProgramType)
            {
                throw new InvalidOperationException("Cannot create a binaural program for mismatched IToggleFittedPrograms.");
            }
        }

        private IEnumerable<IProgramModifierConfigurationItemResult> CreateBinauralProgramModifiers(IEnumerable<IProgramModifierConfigurationItemResult> leftProgramModifierResults, IEnumerable<IProgramModifierConfigurationItemResult> rightProgramModifierResults)
        {
            return _toggleProgramModifierFactory.CreateBinauralProgramModifiers(leftProgramModifierResults, rightProgramModifierResults);
        }

        /// <summary>
        /// Gathers the features that drive modifier creation for one side of a fitted program.
        /// </summary>
        private IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifierResultsFromFittedProgram(Side side, IFittedToggleProgram fittedToggleProgram)
        {
            // The program's own features come first, followed by the side's global features;
            // duplicates are kept, and Concat defers enumeration until the modifier factory reads
            // the sequence, though the side lookup happens right away.
            var hiFeatures = fittedToggleProgram.HiFeatures.Concat(_fittingDataManager.HiFittingDescriptions[side].GlobalFeatures);

            return _toggleProgramModifierFactory.CreateProgramModifiers(_toggleProgramModifierConfiguration, side, hiFeatures);
        }

        private IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifierResultsForUnknownToggleProgram(Side side)
        {
            // Unlike the fitted path, no feature list is given, so the result depends only on the
            // unknown configuration and the side.
            return _toggleProgramModifierFactory.CreateProgramModifiers(_unknownToggleProgramModifierConfiguration, side);
        }

        /// <summary>
        /// Shared by the single-side and binaural unknown paths so both tag their program with
        /// ProgramToggleId.Unknown.
        /// </summary>
        private IToggleProgram CreateUnknownToggleProgram(IProgramModifierCollectionManager programModifierCollectionManager)
        {
            return new ToggleProgram(ProgramToggleId.Unknown, programModifierCollectionManager);
        }
    }
}
