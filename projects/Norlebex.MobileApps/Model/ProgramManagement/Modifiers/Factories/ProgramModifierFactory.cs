/*
 * Turns a program modifier configuration into modifier results for one side by handing its items
 * to up to three injected collection factories: side-only, hi-feature and stream-descriptor. Which
 * collections are used depends on the overload called. Each level's results are scanned for
 * dependent configuration items, and those are fed back through the same path until a level yields
 * none. In the hi-feature path, a CROS balance and CROS mute pair is folded into one manager.
 * Binaural creation and null-modifier lookup query the same three collections in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections.HiFeature;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections.SideOnly;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections.StreamDescriptor;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Internal;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories
{
    public sealed class ProgramModifierFactory 
        : IToggleProgramModifierFactory, IStreamingProgramModifierFactory
    {
        /// <summary>
        /// The three collection factories are the only state; every public method only reads them,
        /// so one instance can serve any number of calls.
        /// </summary>
        private readonly IHiFeatureProgramModifierCollectionFactory _hiFeatureProgramModifierFactoryCollection;
        private readonly ISideOnlyProgramModifierCollectionFactory _sideOnlyProgramModifierFactoryCollection;
        private readonly IStreamDescriptorProgramModifierCollectionFactory _streamingDescriptorProgramModifierFactoryCollection;

        public ProgramModifierFactory(
            IHiFeatureProgramModifierCollectionFactory hiFeatureProgramModifierFactoryCollection,
            ISideOnlyProgramModifierCollectionFactory sideOnlyProgramModifierFactoryCollection,
            IStreamDescriptorProgramModifierCollectionFactory streamingDescriptorProgramModifierFactoryCollection)
        {
            // Guard.ArgumentNotNull returns its argument, so the check and the assignment happen
            // together and construction fails on a null dependency.
            _hiFeatureProgramModifierFactoryCollection = Guard.ArgumentNotNull(hiFeatureProgramModifierFactoryCollection, "hiFeatureProgramModifierFactoryCollection");
            _sideOnlyProgramModifierFactoryCollection = Guard.ArgumentNotNull(sideOnlyProgramModifierFactoryCollection, "sideOnlyProgramModifierFactoryCollection");
            _streamingDescriptorProgramModifierFactoryCollection = Guard.ArgumentNotNull(streamingDescriptorProgramModifierFactoryCollection, "streamingDescriptorProgramModifierFactoryCollection");
        }

        public IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(
            IProgramModifierConfiguration programModifierConfiguration,
            Side side)
        {
            Guard.ArgumentNotNull(programModifierConfiguration, "programModifierConfiguration");
            Guard.ArgumentIsDefined(side, "side");

            // Only the side-only collection is used in this path; hi-features and stream
            // descriptors are not consulted.
            return CreateProgramModifiers(
                programModifierConfiguration.ApplicableProgramModifiers,
                side);
        }

        public IEnumerable<IProgramModifierConfigurationItemResult> CreateBinauralProgramModifiers(
            IEnumerable<IProgramModifierConfigurationItemResult> leftProgramModifierResults,
            IEnumerable<IProgramModifierConfigurationItemResult> rightProgramModifierResults)
        {
            Guard.ArgumentNotNull(leftProgramModifierResults, "leftProgramModifierResults");
            Guard.ArgumentNotNull(rightProgramModifierResults, "rightProgramModifierResults");

            // The three collection factories are each called here, but Concat defers reading their
            // sequences until the caller enumerates. Results keep the order hi-feature, then
            // side-only, then stream descriptor.
            return _hiFeatureProgramModifierFactoryCollection.CreateBinauralProgramModifiers(leftProgramModifierResults, rightProgramModifierResults)
                .Concat(_sideOnlyProgramModifierFactoryCollection.CreateBinauralProgramModifiers(leftProgramModifierResults, rightProgramModifierResults))
                .Concat(_streamingDescriptorProgramModifierFactoryCollection.CreateBinauralProgramModifiers(leftProgramModifierResults, rightProgramModifierResults));
        }

        /// <summary>
        /// Collections are asked in the order hi-feature, side-only, stream descriptor, and the
        /// first that reports a null modifier for the type supplies it. If several could supply
        /// one, the earlier collection wins.
        /// </summary>
        public TProgramModifier GetNullProgramModifier<TProgramModifier>() where TProgramModifier : class, IProgramModifier
        {
            if (_hiFeatureProgramModifierFactoryCollection.HasNullProgramModifier<TProgramModifier>())
            {
                return _hiFeatureProgramModifierFactoryCollection.GetNullProgramModifier<TProgramModifier>();
            }

            if (_sideOnlyProgramModifierFactoryCollection.HasNullProgramModifier<TProgramModifier>())
            {
                return _sideOnlyProgramModifierFactoryCollection.GetNullProgramModifier<TProgramModifier>();
            }
            if (_streamingDescriptorProgramModifierFactoryCollection.HasNullProgramModifier<TProgramModifier>())
            {
                return _streamingDescriptorProgramModifierFactoryCollection.GetNullProgramModifier<TProgramModifier>();
            }
            // No collection knows the type, so the call fails instead of returning null; the
            // invariant culture keeps the message text independent of device locale.
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Could not locate null program modifier for type: '{0}'.", typeof(TProgramModifier)));
        }

        public IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(
            IProgramModifierConfiguration programModifierConfiguration,
            Side side,
            IEnumerable<IHiFeature> hiFeatures)
        {
            Guard.ArgumentNotNull(programModifierConfiguration, "programModifierConfiguration");
            Guard.ArgumentIsDefined(side, "side");
            Guard.ArgumentNotNull(hiFeatures, "hiFeatures");

            // Uses the hi-feature and side-only collections, but not the stream-descriptor one.
            return CreateProgramModifiers(
                programModifierConfiguration.ApplicableProgramModifiers,
                side,
                hiFeatures);

        }


        public IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(IProgramModifierConfiguration programModifierConfiguration, Side side, IEnumerable<IHiFeature> hiFeatures, IStreamDescriptor streamDescriptor)
        {
            Guard.ArgumentNotNull(programModifierConfiguration, "programModifierConfiguration");
            Guard.ArgumentIsDefined(side, "side");
            Guard.ArgumentNotNull(hiFeatures, "hiFeatures");
            Guard.ArgumentNotNull(streamDescriptor, "streamDescriptor");

            // This is the only public path that uses all three collections.
            var result = CreateProgramModifiers(
                programModifierConfiguration.ApplicableProgramModifiers,
                side,
                hiFeatures,
                streamDescriptor);
            return result;

        }

        /// <summary>
        /// Results are materialized once so the dependent scan and the returned sequence share the
        /// same instances. Dependents are read from results, so an item contributes dependents only
        /// through a result it produced. Example: item A with dependent B, where B has none, gives
        /// A's results followed by B's. Recursion stops only when a level yields no dependent
        /// items.
        /// </summary>
        private IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers( IEnumerable<IProgramModifierConfigurationItem> items, Side side)
        {
            var sideOnlyResults = CreateSideOnlyProgramModifiers(items, side).ToArray();
            var dependentResults = sideOnlyResults
                .SelectMany(r => r.ProgramModifierConfigurationItem.DependentProgramModifierConfigurationItems)
                .ToArray();

            return dependentResults.Any()
                ? sideOnlyResults.Concat(CreateProgramModifiers(dependentResults, side))
                : sideOnlyResults;
        }

        /// <summary>
        /// The CROS replacement runs on hi-feature results at each recursion level separately,
        /// before side-only results are appended. A balance/mute pair is merged only when both
        /// appear in the same level.
        /// </summary>
        private IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(IEnumerable<IProgramModifierConfigurationItem> items, Side side, IEnumerable<IHiFeature> hiFeatures)
        {
            var hiFeatureResults = CreateHiFeatureProgramModifiers(items, side, hiFeatures);
            hiFeatureResults = ReplaceCrosModifiers(hiFeatureResults);
            IEnumerable<IProgramModifierConfigurationItemResult> sideOnlyResults = this.CreateSideOnlyProgramModifiers( items, side);
            var allModifierResults = hiFeatureResults.Concat(sideOnlyResults).ToArray();
            var dependentResults = allModifierResults
                .SelectMany(r => r.ProgramModifierConfigurationItem.DependentProgramModifierConfigurationItems)
                .ToArray();

            return dependentResults.Any()
                ? allModifierResults.Concat(CreateProgramModifiers(dependentResults, side, hiFeatures))
                : allModifierResults;
        }

        /// <summary>
        /// Result order here is stream descriptor, side-only, hi-feature, and no CROS replacement
        /// is applied. The same hiFeatures and streamDescriptor are passed down to every dependent
        /// level.
        /// </summary>
        private IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(IEnumerable<IProgramModifierConfigurationItem> items, Side side, IEnumerable<IHiFeature> hiFeatures, IStreamDescriptor streamDescriptor)
        {
            var sideOnlyResults = CreateSideOnlyProgramModifiers(items, side);
            var hiFeatureResults = CreateHiFeatureProgramModifiers(items, side, hiFeatures);
            var streamDescriptorResult = CreateStreamDescriptorProgramModifiers(items, side, streamDescriptor).ToArray();

            var results = streamDescriptorResult.Concat(sideOnlyResults).Concat(hiFeatureResults).ToArray();

            var dependentResults = results
                .SelectMany(r => r.ProgramModifierConfigurationItem.DependentProgramModifierConfigurationItems);

            return dependentResults.Any()
                ? results.Concat(CreateProgramModifiers(dependentResults, side, hiFeatures, streamDescriptor))
                : results;
        }

        /// <summary>
        /// The mute and balance results are looked up by the configured modifier type, not by the
        /// runtime type of the modifier. If either is missing, the input is returned unchanged.
        /// </summary>
        private IEnumerable<IProgramModifierConfigurationItemResult> ReplaceCrosModifiers(IEnumerable<IProgramModifierConfigurationItemResult> hiFeatureResults)
        {
            var crosBalanceResult = hiFeatureResults.FirstOrDefault(r => r.ProgramModifierConfigurationItem.ProgramModifierType == typeof (ICrosBalanceModifier));
            var crosMuteResult = hiFeatureResults.FirstOrDefault(r => r.ProgramModifierConfigurationItem.ProgramModifierType == typeof(ICrosMuteModifier));
            
            if(crosBalanceResult == null || crosMuteResult == null)
            {
                return hiFeatureResults;
            }
            // The manager wraps both modifiers. The casts assume the balance modifier also
            // implements the internal balance interface; otherwise the cast throws.
            var modifierManager = new CrosMuteModifierManager((ICrosMuteModifier)crosMuteResult.ProgramModifier, (ICrosBalanceModifierInternal)crosBalanceResult.ProgramModifier);
            // The replacement keeps the mute result's configuration item, so dependent lookups
            // still see the same item.
            var replacingResult = new ProgramModifierConfigurationItemResult(crosMuteResult.ProgramModifierConfigurationItem, modifierManager);
            var results = hiFeatureResults.ToList();
            // The balance result stays in the list and only the mute result is swapped. Because
            // the replacement is appended, order changes: [Balance, Mute, X] becomes [Balance, X,
            // Manager].
            results.Remove(crosMuteResult);
            results.Add(replacingResult);
            return results;
        }

        private IEnumerable<IProgramModifierConfigurationItemResult> CreateHiFeatureProgramModifiers(
            IEnumerable<IProgramModifierConfigurationItem> programModifierConfigurationItems,
            Side side,
            IEnumerable<IHiFeature> hiFeatures)
        {
            return _hiFeatureProgramModifierFactoryCollection.CreateProgramModifiers(programModifierConfigurationItems, side, hiFeatures);
        }

        private IEnumerable<IProgramModifierConfigurationItemResult> CreateSideOnlyProgramModifiers(
            IEnumerable<IProgramModifierConfigurationItem> programModifierConfigurationItems,
            Side side)
        {
            return _sideOnlyProgramModifierFactoryCollection.CreateProgramModifiers(programModifierConfigurationItems, side);
        }

        private IEnumerable<IProgramModifierConfigurationItemResult> CreateStreamDescriptorProgramModifiers(IEnumerable<IProgramModifierConfigurationItem> programModifierConfigurationItems, Side side, IStreamDescriptor streamDescriptor)
        {
            return _streamingDescriptorProgramModifierFactoryCollection.CreateProgramModifiers(programModifierConfigurationItems, side, streamDescriptor);
        }
    }
}
