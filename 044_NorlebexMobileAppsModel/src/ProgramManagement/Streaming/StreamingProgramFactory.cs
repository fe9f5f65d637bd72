/*
 * Builds streaming programs for a stream descriptor from the current fitting data. Each program
 * joins two modifier managers: one built from the shared configuration and cached per stream type,
 * and one built fresh from the non-shared configuration. Phone streams take the phone
 * configurations, and every other stream type takes the general streaming ones. A fitting-data
 * change clears the cache and raises CanCreateProgramsChanged, so later programs are built from
 * the new fitting. Each side's modifiers come from the one fitted streaming program whose access
 * type matches the stream type, plus that side's global features.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.StreamingProgram;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections;

namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming
{
    public sealed class StreamingProgramFactory : IStreamingProgramFactory
    {
        /// <summary>
        /// Cache keyed by stream type only. The first request for a type fixes the manager, built
        /// for that request's fitting sides, and every later program of that type reuses it until
        /// OnFittingDataChanged empties the dictionary.
        /// </summary>
        private readonly Dictionary<StreamType, IPreventDisposableProgramModifierCollectionManager> _sharedProgramModifierManager = new Dictionary<StreamType, IPreventDisposableProgramModifierCollectionManager>();

        private readonly IStreamingProgramModifierFactory _streamingProgramModifierFactory;
        private readonly IProgramModifierCollectionManagerFactory _programModifierCollectionManagerFactory;
        private readonly IStreamingPhoneProgramModifierConfiguration _phoneProgramModifierConfiguration;
        private readonly IStreamingPhoneProgramModifierSharedConfiguration _phoneProgramModifierSharedConfiguration;
        private readonly IStreamingProgramModifierConfiguration _streamingProgramModifierConfiguration;
        private readonly IStreamingProgramModifierSharedConfiguration _streamingProgramModifierSharedConfiguration;
        private readonly IFittingDataManager _fittingDataManager;

        public StreamingProgramFactory(
            IStreamingProgramModifierFactory streamingProgramModifierFactory,
            IProgramModifierCollectionManagerFactory programModifierCollectionManagerFactory,
            IStreamingPhoneProgramModifierConfiguration phoneProgramModifierConfiguration,
            IStreamingPhoneProgramModifierSharedConfiguration phoneProgramModifierSharedConfiguration,
            IStreamingProgramModifierConfiguration streamingProgramModifierConfiguration,
            IStreamingProgramModifierSharedConfiguration streamingProgramModifierSharedConfiguration,
            IFittingDataManager fittingDataManager)
        {
            _phoneProgramModifierSharedConfiguration = Guard.ArgumentNotNull(phoneProgramModifierSharedConfiguration, "phoneProgramModifierSharedConfiguration");
            _streamingProgramModifierSharedConfiguration = Guard.ArgumentNotNull(streamingProgramModifierSharedConfiguration, "streamingProgramModifierSharedConfiguration");
            _streamingProgramModifierFactory = Guard.ArgumentNotNull(streamingProgramModifierFactory, "streamingProgramModifierFactory");
            _programModifierCollectionManagerFactory = Guard.ArgumentNotNull(programModifierCollectionManagerFactory, "programModifierCollectionManagerFactory");
            _phoneProgramModifierConfiguration = Guard.ArgumentNotNull(phoneProgramModifierConfiguration, "phoneProgramModifierConfiguration");
            _streamingProgramModifierConfiguration = Guard.ArgumentNotNull(streamingProgramModifierConfiguration, "streamingProgramModifierConfiguration");
            _fittingDataManager = Guard.ArgumentNotNull(fittingDataManager, "fittingDataManager");
            // From here on, every fitting-data change clears the cache and passes the new
            // availability on to subscribers.
            _fittingDataManager.FittingDataChanged += OnFittingDataChanged;

        }

        /// <summary>
        /// Works without fitting data: it builds a binaural manager whose left, right and binaural
        /// modifier sequences are all empty, and it has no stream descriptor or name.
        /// </summary>
        public IStreamingProgram CreateNullStreamingProgram()
        {
            var manager = _programModifierCollectionManagerFactory.CreateBinaural(
                Enumerable.Empty<IProgramModifierConfigurationItemResult>(),
                Enumerable.Empty<IProgramModifierConfigurationItemResult>(),
                Enumerable.Empty<IProgramModifierConfigurationItemResult>());
            return new StreamingProgram(manager);
        }

        /// <summary>
        /// Program creation depends only on whether fitting data is present, so
        /// CreateStreamingProgram throws while this is false.
        /// </summary>
        public bool CanCreatePrograms { get { return _fittingDataManager.HasFittingData; } }

        public event EventHandler<EventArgs<bool>> CanCreateProgramsChanged;



        /// <summary>
        /// Guards both arguments against null, then refuses to build a program when no fitting data
        /// exists.
        /// </summary>
        public IStreamingProgram CreateStreamingProgram(IStreamDescriptor streamDescriptor, string streamName)
        {
            Guard.ArgumentNotNull(streamDescriptor, "streamDescriptor");
            Guard.ArgumentNotNull(streamName, "streamName");

            if (!CanCreatePrograms)
            {
                throw new InvalidOperationException("Attempt to create a streaming program when factory is not available.");
            }

            // The fitted sides decide the manager's shape later. Both sides give a binaural
            // manager, and a single side gives a monaural one.
            var fittingActionSides = _fittingDataManager.FittingDescription.FittingSides.ToActionSide().Value;
            return CreateStreamingProgramForActionSide(streamDescriptor, streamName, fittingActionSides);
        }
        private void OnFittingDataChanged(object sender, EventArgs<bool> e)
        {
            // Dropping the cached managers makes sure the next program of each stream type is
            // built from the new fitting and not from stale data.
            _sharedProgramModifierManager.Clear();
            
            CanCreateProgramsChanged.Notify(this, new EventArgs<bool>(_fittingDataManager.HasFittingData));
        }

        private IStreamingProgram CreateStreamingProgramForActionSide(IStreamDescriptor streamDescriptor, string name, ActionSide fittingActionSides)
        {
            // The configuration pair is picked by stream type: Phone gets the phone
            // configurations, all other types get the streaming ones.
            var sharedProgramModifierConfiguration = GetSharedConfiguration(streamDescriptor.Type);
            var nonSharedProgramModifierConfiguration = GetNonSharedConfiguration(streamDescriptor.Type);

            // The shared part comes from the cache and may be the same instance used by earlier
            // programs of this stream type. The non-shared part below is new on every call.
            var cachedModifierManager = GetCachedProgramModifierManager(streamDescriptor, fittingActionSides, sharedProgramModifierConfiguration);
            var nonSharedModifierManager = CreateProgramModifierCollectionManager(streamDescriptor, fittingActionSides, nonSharedProgramModifierConfiguration);
            // The composite presents both managers to the program as one.
            var modifierManager = _programModifierCollectionManagerFactory.CreateComposite(cachedModifierManager, nonSharedModifierManager);

            return new StreamingProgram(streamDescriptor, modifierManager, name, fittingActionSides);
        }

        private IProgramModifierCollectionManager GetCachedProgramModifierManager(IStreamDescriptor streamDescriptor, ActionSide fittingActionSides, IProgramModifierConfiguration configuration)
        {
            // On a cache hit, the descriptor and fitting sides given here are not used to rebuild
            // anything.
            if (_sharedProgramModifierManager.ContainsKey(streamDescriptor.Type))
            {
                return _sharedProgramModifierManager[streamDescriptor.Type];
            }
            
            var modifierManager = CreateProgramModifierCollectionManager(streamDescriptor, fittingActionSides, configuration);
            
            // The cached manager is wrapped and DisableDispose is called on the wrapper before it
            // is stored. This lets several composite programs hold it without any one of them
            // disposing the shared instance.
            var preventDisposableProgramModifierCollectionManager = _programModifierCollectionManagerFactory.CreatePreventDisposable(modifierManager);
            preventDisposableProgramModifierCollectionManager.DisableDispose();
            // The assignment stores the wrapper and returns it in one expression.
            return _sharedProgramModifierManager[streamDescriptor.Type] = preventDisposableProgramModifierCollectionManager;
        }

        private IProgramModifierCollectionManager CreateProgramModifierCollectionManager(IStreamDescriptor streamDescriptor, ActionSide fittingSides, IProgramModifierConfiguration configuration)
        {
            IProgramModifierCollectionManager manager;
            // For example, a fitting with both sides takes the binaural path, so modifiers are
            // built for the left and right sides and then joined. A one-sided fitting gets that
            // single side's modifiers only.
            if (fittingSides.IsBoth())
            {
                manager = CreateBinauralProgramModifierCollectionManager(streamDescriptor, configuration);

            }
            else
            {
                manager = CreateProgramModifierCollectionManager(fittingSides.ToSingleSide(), streamDescriptor, configuration);
            }
            return manager;
        }

        private IProgramModifierCollectionManager CreateProgramModifierCollectionManager(Side fittingSide, IStreamDescriptor streamDescriptor, IProgramModifierConfiguration configuration)
        {
            // Despite the variable name, this holds the modifiers for fittingSide, which may be
            // the right side.
            IEnumerable<IProgramModifierConfigurationItemResult> leftModifiers = CreateMonauralProgramModifiers(fittingSide, streamDescriptor, configuration);

            return _programModifierCollectionManagerFactory.Create(fittingSide, leftModifiers);
        }

        private IProgramModifierCollectionManager CreateBinauralProgramModifierCollectionManager(IStreamDescriptor streamDescriptor, IProgramModifierConfiguration configuration)
        {
            var leftModifiers = CreateMonauralProgramModifiers(Side.Left, streamDescriptor, configuration);
            var rightModifiers = CreateMonauralProgramModifiers(Side.Right, streamDescriptor, configuration);
            // The binaural modifiers are derived from the already built left and right modifier
            // sequences, so both sides must be created first.
            var binauralModifiers = _streamingProgramModifierFactory.CreateBinauralProgramModifiers(leftModifiers, rightModifiers);
            return _programModifierCollectionManagerFactory.CreateBinaural(leftModifiers, rightModifiers, binauralModifiers);
        }

        /// <summary>
        /// Collects the side's HiFeatures for this stream type and lets the modifier factory turn
        /// them into configured modifiers.
        /// </summary>
        private IEnumerable<IProgramModifierConfigurationItemResult> CreateMonauralProgramModifiers(Side side, IStreamDescriptor streamDescriptor, IProgramModifierConfiguration configuration)
        {
            var hiFeatures = GetHiFeaturesForStreamDescriptor(side, streamDescriptor);
            return _streamingProgramModifierFactory.CreateProgramModifiers(configuration, side, hiFeatures, streamDescriptor);
        }

        private IEnumerable<IHiFeature> GetHiFeaturesForStreamDescriptor(Side side, IStreamDescriptor streamDescriptor)
        {
            // The stream type is translated into the access type that the fitted streaming
            // programs carry.
            var accessType = ToStreamingProgramAccessType(streamDescriptor.Type);
            // The query is lazy. It is evaluated again by each of Any, Count and Single below.
            var matchingStreamingPrograms = _fittingDataManager.HiFittingDescriptions[side].StreamingPrograms.Where(p => p.StreamingProgramAccessType == accessType);
            // With no match, an error is logged and an empty feature list is returned, so a
            // program is still created, just without features from that side.
            if (!matchingStreamingPrograms.Any())
            {
                LogService.Log(this, LogSeverity.Error, "No matching streaming program could be found for: {0}", streamDescriptor);
                return Enumerable.Empty<IHiFeature>();
            }

            // An ambiguous match is handled like no match: it is logged and gets no features,
            // rather than picking one of the programs.
            if (matchingStreamingPrograms.Count() > 1)
            {
                LogService.Log(this, LogSeverity.Error, "More than one matching streaming program found for: {0}", streamDescriptor);
                return Enumerable.Empty<IHiFeature>();
            }

            // With exactly one match, the result is that program's HiFeatures followed by the
            // side's global features.
            return matchingStreamingPrograms.Single().HiFeatures.Concat(_fittingDataManager.HiFittingDescriptions[side].GlobalFeatures);
        }

        /// <summary>
        /// Maps each supported stream type to its access type, for example DirectMusic to Music and
        /// External to ExAux. Any other value throws ArgumentOutOfRangeException.
        /// </summary>
        private StreamingProgramAccessType ToStreamingProgramAccessType(StreamType streamType)
        {
            switch (streamType)
            {
                case StreamType.External:
                    return StreamingProgramAccessType.ExAux;
                case StreamType.Phone:
                    return StreamingProgramAccessType.Phone;
                case StreamType.Program:
                    return StreamingProgramAccessType.Program;
                case StreamType.DirectMusic:
                    return StreamingProgramAccessType.Music;
                default:
                    throw new ArgumentOutOfRangeException(string.Format(CultureInfo.InvariantCulture, "Unknown stream type of {0}", streamType));
            }
        }

        private IProgramModifierConfiguration GetSharedConfiguration(StreamType streamType)
        {
            // The cast gives both branches of the conditional a common type. Only Phone selects
            // the phone shared configuration.
            return streamType == StreamType.Phone ? (IProgramModifierConfiguration)_phoneProgramModifierSharedConfiguration : _streamingProgramModifierSharedConfiguration;
        }

        private IProgramModifierConfiguration GetNonSharedConfiguration(StreamType streamType)
        {
            // Mirrors GetSharedConfiguration for the non-shared configurations. These feed the
            // manager that is rebuilt for every program.
            return streamType == StreamType.Phone ? (IProgramModifierConfiguration)_phoneProgramModifierConfiguration : _streamingProgramModifierConfiguration;
        }
    }
}
