/*
 * Turns configuration items into program modifiers and pairs left and right results into binaural
 * modifiers. Each item goes to the one registered single factory whose ProgramModifierType equals
 * the item's ProgramModifierType. Derived classes call the protected CreateProgramModifiers and
 * supply a delegate that does the creation for each matched factory.
 * CreateBinauralProgramModifiers then zips two equal-length result lists, and each pair must share
 * its runtime type and reset mode. Three dictionaries fill lazily as lookups succeed. Each
 * factory's NullProgramModifier is a sentinel meaning "not applicable", and results equal to it
 * are filtered out rather than returned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections
{
    /// <summary>
    /// TProgramModifierFactory fixes which single-factory interface a derived collection accepts,
    /// so the creation delegate can call that interface's own creation method.
    /// </summary>
    public abstract class ProgramModifierCollectionFactoryBase<TProgramModifierFactory> : IProgramModifierCollectionFactory
        where TProgramModifierFactory : class, ISingleProgramModifierFactory<IProgramModifier>
    {
        /// <summary>
        /// Stored as passed, with no ToArray, so every cache miss enumerates it again.
        /// </summary>
        private readonly IEnumerable<TProgramModifierFactory> _programModifierFactories;
        private readonly IProgramModifierActionSideDescriptorFactory _modifierActionSideDescriptorFactory;
        /// <summary>
        /// Keyed by the configuration item's ProgramModifierType. It is written only when a factory
        /// is found, so an unknown type is searched again on every call.
        /// </summary>
        private readonly Dictionary<Type,TProgramModifierFactory> _monauralProgramModifierTypeToFactoryMapping = new Dictionary<Type, TProgramModifierFactory>();
        /// <summary>
        /// Keyed by the left modifier's runtime type (GetType), not by a factory's
        /// ProgramModifierType.
        /// </summary>
        private readonly Dictionary<Type, TProgramModifierFactory> _binauralProgramModifierTypeToFactoryMapping = new Dictionary<Type, TProgramModifierFactory>();
        /// <summary>
        /// Keyed by the type argument passed to GetNullProgramModifier, which may be a base
        /// interface of a factory's ProgramModifierType.
        /// </summary>
        private readonly Dictionary<Type, IProgramModifier> _programModifierTypeToNullInstanceMapping = new Dictionary<Type, IProgramModifier>(); 

        protected ProgramModifierCollectionFactoryBase(IEnumerable<TProgramModifierFactory> programModifierFactories, IProgramModifierActionSideDescriptorFactory modifierActionSideDescriptorFactory)
        {
            _programModifierFactories = Guard.ArgumentNotNull(programModifierFactories, "programModifierFactories");
            _modifierActionSideDescriptorFactory = Guard.ArgumentNotNull(modifierActionSideDescriptorFactory, "modifierActionSideDescriptorFactory");
            // Checking uniqueness up front means the Single() call in FindProgramModifierFactory
            // finds at most one match when the sequence yields the same factories each time.
            EnsureValidFactories(_programModifierFactories);
        }

        public IEnumerable<IProgramModifierConfigurationItemResult> CreateBinauralProgramModifiers(IEnumerable<IProgramModifierConfigurationItemResult> leftProgramModifiers,
                                                                                                   IEnumerable<IProgramModifierConfigurationItemResult> rightProgramModifiers)
        {
            // The inputs are materialised so their lengths can be compared, and so Zip pairs them
            // by position: left item i goes with right item i.
            IProgramModifierConfigurationItemResult[] leftPrograms = Guard.ArgumentNotNull(leftProgramModifiers, "leftProgramModifiers").ToArray();
            IProgramModifierConfigurationItemResult[] rightPrograms = Guard.ArgumentNotNull(rightProgramModifiers, "rightProgramModifiers").ToArray();

            // Zip alone would truncate to the shorter list. Instead, 3 left and 2 right results
            // throw here.
            if (leftPrograms.Length != rightPrograms.Length)
            {
                throw new InvalidOperationException("Can only create binaural program modifiers from equal left and right program modifier collections.");
            }

            // A pair that no factory can combine yields null and is dropped. Three pairs with one
            // unsupported give two results.
            return leftPrograms.Zip(rightPrograms, CreateBinauralProgramModifier)
                .Where(p => p != null)
                .ToArray();
        }

        /// <summary>
        /// Returns false when no factory's ProgramModifierType is assignable to TProgramModifier,
        /// or when the matching factory's null instance is not a TProgramModifier.
        /// </summary>
        public bool HasNullProgramModifier<TProgramModifier>() where TProgramModifier : class, IProgramModifier
        {
            return GetNullProgramModifier<TProgramModifier>(_programModifierFactories) != null;
        }

        public TProgramModifier GetNullProgramModifier<TProgramModifier>() where TProgramModifier : class, IProgramModifier
        {
            TProgramModifier result = GetNullProgramModifier<TProgramModifier>(_programModifierFactories);

            if (result == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Can not return requested null instance for type: {0}",
                                                                  typeof(TProgramModifier).Name));
            }

            return result;
        }

        /// <summary>
        /// For each item, the matched factory and a side descriptor go to creationDelegate, and
        /// every returned modifier is wrapped with its item. Results keep the order of the items.
        /// </summary>
        protected IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(IEnumerable<IProgramModifierConfigurationItem> programModifierConfigurationItems,
                                                                                              Side side, 
                                                                                              Func<TProgramModifierFactory, 
                                                                                                   IProgramModifierActionSideDescriptor, 
                                                                                                   IEnumerable<IProgramModifier>> creationDelegate)
        {
            Guard.ArgumentNotNull(programModifierConfigurationItems, "programModifierConfigurationItems");
            Guard.ArgumentIsDefined(side, "side");
            Guard.ArgumentNotNull(creationDelegate, "creationDelegate");

            List<IProgramModifierConfigurationItemResult> result = new List<IProgramModifierConfigurationItemResult>();
            foreach (IProgramModifierConfigurationItem configurationItem in programModifierConfigurationItems)
            {
                // An item whose type has no registered factory is skipped silently instead of
                // raising an error.
                TProgramModifierFactory factory = FindProgramModifierFactory(configurationItem.ProgramModifierType);
                if (factory == null)
                {
                    continue;
                }

                IProgramModifierActionSideDescriptor actionSideDescriptor = CreateActionSideDescriptor(side.ToActionSide(), configurationItem);
                IEnumerable<IProgramModifier> programModifiers = creationDelegate(factory, actionSideDescriptor);

                // Reference comparison against the factory's sentinel drops the whole item if any
                // returned modifier is the null instance. An empty sequence passes All and adds
                // nothing.
                if (programModifiers.All(m => m != factory.NullProgramModifier))
                { 
                    // Keeping the originating item lets the binaural step compare reset modes and
                    // reuse the left item's override behaviour.
                    result.AddRange(programModifiers.Select(programModifier => new ProgramModifierConfigurationItemResult(configurationItem, programModifier)));
                }
            }
            return result;
        }

        private void EnsureValidFactories(IEnumerable<TProgramModifierFactory> programModifierFactories)
        {
            // Example: two factories both reporting the same interface form one group of count 2,
            // which makes this list non-empty.
            List<IGrouping<Type, Type>> duplicateProgramModifierTypes = programModifierFactories.Select(f => f.ProgramModifierType)
                                                                                                .GroupBy(f => f)
                                                                                                .Where(g => g.Count() > 1)
                                                                                                .ToList();

            if (duplicateProgramModifierTypes.Any())
            {
                throw new ArgumentException("Each program modifier factory must create unique modifier types.",
                                            "programModifierFactories");
            }
        }

        /// <summary>
        /// Compares concrete runtime types, so two different classes that implement the same
        /// modifier interface still fail. Reset modes must also be equal.
        /// </summary>
        private static void EnsureMatchingTypes(IProgramModifierConfigurationItemResult leftProgramModifierResult, IProgramModifierConfigurationItemResult rightProgramModifierResult)
        {
            if (leftProgramModifierResult.ProgramModifier.GetType() != rightProgramModifierResult.ProgramModifier.GetType())
            {
                throw new InvalidOperationException("Expecting monaural modifiers to be of the same type.");
            }

            if (leftProgramModifierResult.ProgramModifierConfigurationItem.ResetMode != rightProgramModifierResult.ProgramModifierConfigurationItem.ResetMode)
            {
                throw new InvalidOperationException("Expecting monaural modifiers to have the same reset mode.");
            }
        }

        /// <summary>
        /// A cache lookup first, then a linear search over the factories. Only successful lookups
        /// are cached.
        /// </summary>
        private TProgramModifierFactory FindProgramModifierFactory(Type programModifierType)
        {
            if (_monauralProgramModifierTypeToFactoryMapping.ContainsKey(programModifierType))
            {
                return _monauralProgramModifierTypeToFactoryMapping[programModifierType];
            }

            TProgramModifierFactory[] results = _programModifierFactories.Where(f => f.ProgramModifierType == programModifierType).ToArray();
            if (!results.Any())
            {
                return null;
            }

            TProgramModifierFactory result = results.Single();
            _monauralProgramModifierTypeToFactoryMapping[programModifierType] = result;
            return result;
        }

        /// <summary>
        /// The descriptor uses ActionSide.Dual and takes the override behaviour from the left item
        /// only. The result also carries the left configuration item.
        /// </summary>
        private IProgramModifierConfigurationItemResult CreateBinauralProgramModifier(IProgramModifierConfigurationItemResult leftProgramModifierResult,
                                                                                      IProgramModifierConfigurationItemResult rightProgramModifierResult)
        {
            EnsureMatchingTypes(leftProgramModifierResult, rightProgramModifierResult);

            Type programModifierRuntimeType = leftProgramModifierResult.ProgramModifier.GetType();
            IProgramModifierActionSideDescriptor actionSideDescriptor = CreateActionSideDescriptor(ActionSide.Dual, leftProgramModifierResult.ProgramModifierConfigurationItem);
            if (_binauralProgramModifierTypeToFactoryMapping.ContainsKey(programModifierRuntimeType))
            {
                var programModifier = _binauralProgramModifierTypeToFactoryMapping[programModifierRuntimeType]
                    .CreateBinauralProgramModifier(actionSideDescriptor, leftProgramModifierResult.ProgramModifier, rightProgramModifierResult.ProgramModifier);
                return new ProgramModifierConfigurationItemResult(leftProgramModifierResult.ProgramModifierConfigurationItem, programModifier);
            }

            // On a cache miss every factory is tried with the pair. A factory that cannot handle
            // the pair is expected to return its own NullProgramModifier, and those results are
            // removed here.
            var results = _programModifierFactories.Select(factory => new { factory, programModifier = factory.CreateBinauralProgramModifier(actionSideDescriptor, leftProgramModifierResult.ProgramModifier, rightProgramModifierResult.ProgramModifier) })
                                                   .Where(d => d.programModifier != d.factory.NullProgramModifier)
                                                   .Select(d => new { d.factory, d.programModifier })
                                                   .ToArray();

            // Two factories producing a real modifier for the same pair is treated as ambiguous
            // rather than picking one.
            if (results.Length > 1)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
                                                                  "More than one binaural modifier created for monaural modifiers of type: {0}",
                                                                  programModifierRuntimeType.Name));
            }

            // FirstOrDefault on the array of anonymous objects gives null when no factory produced
            // a modifier.
            var result = results.FirstOrDefault();
            if (result != null)
            {
                // The factory is cached only after a successful creation, so later pairs of this
                // runtime type skip the search.
                _binauralProgramModifierTypeToFactoryMapping[programModifierRuntimeType] = result.factory;
                return new ProgramModifierConfigurationItemResult(leftProgramModifierResult.ProgramModifierConfigurationItem,
                                                                  result.programModifier);
            }

            // The null is removed by the Where filter in CreateBinauralProgramModifiers.
            return null;
        }

        /// <summary>
        /// Found instances are cached per requested type. A miss is not cached, so it is searched
        /// again next time.
        /// </summary>
        private TProgramModifier GetNullProgramModifier<TProgramModifier>(IEnumerable<TProgramModifierFactory> programModifierFactories) where TProgramModifier : class, IProgramModifier
        {
            Type sourceType = typeof(TProgramModifier);
            if (_programModifierTypeToNullInstanceMapping.ContainsKey(sourceType))
            {
                return _programModifierTypeToNullInstanceMapping[sourceType] as TProgramModifier;
            }

            TProgramModifier result = FindAssignableType<TProgramModifier>(programModifierFactories);

            if (result != null)
            {
                _programModifierTypeToNullInstanceMapping[sourceType] = result;
            }

            return result;
        }

        private TProgramModifier FindAssignableType<TProgramModifier>(IEnumerable<TProgramModifierFactory> programModifierFactories)
            where TProgramModifier : class, IProgramModifier
        {
            Type sourceType = typeof(TProgramModifier);
            // Takes the first factory in enumeration order whose ProgramModifierType can be
            // assigned to the requested type. Requesting IProgramModifier itself therefore matches
            // whichever factory comes first.
            TProgramModifierFactory result = programModifierFactories.FirstOrDefault(f => sourceType.GetTypeInfo().IsAssignableFrom(f.ProgramModifierType.GetTypeInfo()));

            if (result != null)
            {
                // The `as` cast gives null when the found factory's null instance is not a
                // TProgramModifier.
                return result.NullProgramModifier as TProgramModifier;
            }

            return null;
        }

        private IProgramModifierActionSideDescriptor CreateActionSideDescriptor(ActionSide actionSide, IProgramModifierConfigurationItem programModifierConfigurationItem)
        {
            // The cross-action-side flag is true only for this one override behaviour value. Every
            // other value yields false.
            bool useCrossActionSide = programModifierConfigurationItem.OverrideBehaviour == ProgramModifierOverrideBehaviour.UseCrosActionSide;
            return _modifierActionSideDescriptorFactory.CreateActionSideDescriptor(actionSide, useCrossActionSide);
        }
    }
}
