/*
 * Builds streaming programs for the fitted device by joining per-side program modifiers taken from
 * the fitting data with configuration chosen by stream type. CreateStreamingProgram reads the
 * fitted sides and then makes a composite of two collection managers. One is built from the shared
 * configuration and cached per stream type. The other is built fresh from the non-shared
 * configuration. Both are filled by finding the fitted streaming program whose access type matches
 * the stream and passing its features, plus the side's global features, to the modifier factory. A
 * fitting data change clears the cache and raises CanCreateProgramsChanged, so the next request
 * rebuilds from the new fitting.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.StreamingProgram;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections;


namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming
{
    public sealed class StreamingProgramFactory : IStreamingProgramFactory
    {
        private readonly IStreamingProgramModifierFactory _streamingProgramModifierFactory;
        private readonly IProgramModifierCollectionManagerFactory _programModifierCollectionManagerFactory;
        private readonly IStreamingPhoneProgramModifierConfiguration _phoneProgramModifierConfiguration;
        private readonly IStreamingPhoneProgramModifierSharedConfiguration _phoneProgramModifierSharedConfiguration;
        private readonly IStreamingProgramModifierConfiguration _streamingProgramModifierConfiguration;
        private readonly IStreamingProgramModifierSharedConfiguration _streamingProgramModifierSharedConfiguration;
        /// <summary>
        /// Cache of shared managers, keyed only by stream type and not by side or configuration.
        /// The first request for a type fixes the sides and configuration of the stored manager.
        /// Clearing it on every fitting change keeps those sides in step with the current fitting.
        /// </summary>
        private readonly Dictionary<StreamType, IPreventDisposableProgramModifierCollectionManager> _sharedProgramModifierManager = new Dictionary<StreamType, IPreventDisposableProgramModifierCollectionManager>();
        private readonly IFittingDataManager _fittingDataManager;

        public StreamingProgramFactory(IStreamingProgramModifierFactory streamingProgramModifierFactory, IProgramModifierCollectionManagerFactory programModifierCollectionManagerFactory, IStreamingPhoneProgramModifierConfiguration phoneProgramModifierConfiguration, IStreamingPhoneProgramModifierSharedConfiguration phoneProgramModifierSharedConfiguration, IStreamingProgramModifierConfiguration streamingProgramModifierConfiguration, IStreamingProgramModifierSharedConfiguration streamingProgramModifierSharedConfiguration, IFittingDataManager fittingDataManager)
        {
            Guard.ArgumentNotNull(phoneProgramModifierSharedConfiguration, "phoneProgramModifierSharedConfiguration");
            Guard.ArgumentNotNull(streamingProgramModifierSharedConfiguration, "streamingProgramModifierSharedConfiguration");
            Guard.ArgumentNotNull(streamingProgramModifierFactory, "streamingProgramModifierFactory");
            Guard.ArgumentNotNull(programModifierCollectionManagerFactory, "programModifierCollectionManagerFactory");
            Guard.ArgumentNotNull(phoneProgramModifierConfiguration, "phoneProgramModifierConfiguration");
            Guard.ArgumentNotNull(streamingProgramModifierConfiguration, "streamingProgramModifierConfiguration");
            Guard.ArgumentNotNull(fittingDataManager, "fittingDataManager");

            _phoneProgramModifierSharedConfiguration = phoneProgramModifierSharedConfiguration;
            _streamingProgramModifierSharedConfiguration = streamingProgramModifierSharedConfiguration;
            _streamingProgramModifierFactory = streamingProgramModifierFactory;
            _programModifierCollectionManagerFactory = programModifierCollectionManagerFactory;
            _phoneProgramModifierConfiguration = phoneProgramModifierConfiguration;
            _streamingProgramModifierConfiguration = streamingProgramModifierConfiguration;
            _fittingDataManager = fittingDataManager;
            // Subscribed only after every field is assigned, since the handler reads
            // _fittingDataManager and clears the cache field.
            _fittingDataManager.FittingDataChanged += OnFittingDataChanged;
        }

        /// <summary>
        /// Needs no fitting data: it builds a binaural manager from three empty modifier sets, so
        /// it works even when CanCreatePrograms is false.
        /// </summary>
        public IStreamingProgram CreateNullStreamingProgram()
        {
            var programModifierCollectionManager = _programModifierCollectionManagerFactory.CreateBinaural(Enumerable.Empty<IProgramModifierConfigurationItemResult>(),
                                                                                                           Enumerable.Empty<IProgramModifierConfigurationItemResult>(),
                                                                                                           Enumerable.Empty<IProgramModifierConfigurationItemResult>());
            return new StreamingProgram(programModifierCollectionManager);
        }

        /// <summary>
        /// Follows the fitting data manager directly; CreateStreamingProgram refuses to run while
        /// this is false.
        /// </summary>
        public bool CanCreatePrograms { get { return _fittingDataManager.HasFittingData; } }

        /// <summary>
        /// Raised only from OnFittingDataChanged, carrying the HasFittingData value read at that
        /// moment.
        /// </summary>
        public event EventHandler<EventArgs<bool>> CanCreateProgramsChanged;

        public IStreamingProgram CreateStreamingProgram(IStreamDescriptor streamDescriptor, string streamName)
        {
            Guard.ArgumentNotNull(streamDescriptor, "streamDescriptor");
            Guard.ArgumentNotNull(streamName, "streamName");

            // Checked first because the next steps read FittingDescription and
            // HiFittingDescriptions, which depend on fitting data being present.
            if (!CanCreatePrograms)
            {
                throw new InvalidOperationException("Attempt to create a streaming program when factory is not available.");
            }
            // The fitted sides decide whether the managers below are built for a single side or
            // binaurally.
            var sides = _fittingDataManager.FittingDescription.FittingSides.ToActionSide().Value;
            return CreateStreamingProgramForActionSide(streamDescriptor, streamName, sides);
        }

        private void OnFittingDataChanged(object sender, EventArgs<bool> e)
        {
            // Cleared before notifying, so a subscriber that creates a program in response gets
            // managers built from the new fitting and not stale cached ones.
            _sharedProgramModifierManager.Clear();
            CanCreateProgramsChanged.Notify(this, new EventArgs<bool>(_fittingDataManager.HasFittingData));
        }

        private IStreamingProgram CreateStreamingProgramForActionSide(IStreamDescriptor streamDescriptor, string name, ActionSide fittingActionSides)
        {
            // Phone streams take the phone configurations; every other stream type takes the
            // general streaming configurations.
            var fittingSharedConfiguration = GetSharedConfiguration(streamDescriptor.Type);
            var nonFittingConfiguration = GetNonSharedConfiguration(streamDescriptor.Type);
            // The shared part is reused by every program of the same stream type until the fitting
            // changes, while the part on the next line is built new for each program.
            var fittingPreventDisposableProgramModifierCollectionManager = GetCachedProgramModifierManager(streamDescriptor, fittingActionSides, fittingSharedConfiguration);
            var programModifierCollectionManager = CreateProgramModifierCollectionManager(streamDescriptor, fittingActionSides, nonFittingConfiguration);
            // The cached shared manager is listed first and the per-program manager second.
            var compositeProgramModifierCollectionManager =
                _programModifierCollectionManagerFactory.CreateComposite(new[] { fittingPreventDisposableProgramModifierCollectionManager, programModifierCollectionManager });

            return new StreamingProgram(streamDescriptor, compositeProgramModifierCollectionManager, name, fittingActionSides);
        }


        /// <summary>
        /// For example, a first Tv request builds, wraps and stores a manager, and a second Tv
        /// request returns that stored instance. On a cache hit the passed sides and configuration
        /// are ignored.
        /// </summary>
        private IProgramModifierCollectionManager GetCachedProgramModifierManager(IStreamDescriptor streamDescriptor, ActionSide fittingActionSides, IProgramModifierConfiguration configuration)
        {
            if (_sharedProgramModifierManager.ContainsKey(streamDescriptor.Type))
            {
                return _sharedProgramModifierManager[streamDescriptor.Type];
            }
            var programModifierCollectionManager = CreateProgramModifierCollectionManager(streamDescriptor, fittingActionSides, configuration);
            var preventDisposableProgramModifierCollectionManagerManager = _programModifierCollectionManagerFactory.CreatePreventDisposable(programModifierCollectionManager);
            // Dispose is disabled so that disposing one program's composite does not tear down the
            // shared manager that other programs of the same stream type still hold.
            preventDisposableProgramModifierCollectionManagerManager.DisableDispose();
            _sharedProgramModifierManager[streamDescriptor.Type] = preventDisposableProgramModifierCollectionManagerManager;
            return preventDisposableProgramModifierCollectionManagerManager;
        }

        private IProgramModifierCollectionManager CreateProgramModifierCollectionManager(IStreamDescriptor streamDescriptor, ActionSide fittingSides, IProgramModifierConfiguration configuration)
        {
            IProgramModifierCollectionManager programModifierCollectionManager;
            // Both sides fitted leads to a binaural manager. Otherwise, with only Left fitted for
            // example, a single Left collection is built through the overload below.
            if (fittingSides.IsBoth())
            {
                programModifierCollectionManager = CreateBinauralProgramModifierCollectionManager(streamDescriptor, configuration);
            }
            else
            {
                programModifierCollectionManager = CreateProgramModifierCollectionManager(fittingSides.ToSingleSide(), streamDescriptor, configuration);
            }
            return programModifierCollectionManager;
        }

        /// <summary>
        /// Single-side path: the modifiers for that side alone go into a plain collection manager.
        /// </summary>
        private IProgramModifierCollectionManager CreateProgramModifierCollectionManager(Side fittingSide, IStreamDescriptor streamDescriptor, IProgramModifierConfiguration configuration)
        {
            var programModifiers = CreateMonauralProgramModifiers(fittingSide, streamDescriptor, configuration);
            return _programModifierCollectionManagerFactory.Create(fittingSide, programModifiers);
        }

        private IProgramModifierCollectionManager CreateBinauralProgramModifierCollectionManager(IStreamDescriptor streamDescriptor, IProgramModifierConfiguration configuration)
        {
            // Both sides use the same configuration and stream descriptor but each side's own
            // fitted features. The binaural modifiers are then derived from the two monaural
            // lists.
            var leftModifiers = CreateMonauralProgramModifiers(Side.Left, streamDescriptor, configuration);
            var rightModifiers = CreateMonauralProgramModifiers(Side.Right, streamDescriptor, configuration);
            var binauralModifiers = _streamingProgramModifierFactory.CreateBinauralProgramModifiers(leftModifiers, rightModifiers);

            return _programModifierCollectionManagerFactory.CreateBinaural(leftModifiers, rightModifiers, binauralModifiers);
        }

        private IEnumerable<IProgramModifierConfigurationItemResult> CreateMonauralProgramModifiers(Side side, IStreamDescriptor streamDescriptor, IProgramModifierConfiguration configuration)
        {
            // Features differ per side because they come from that side's fitting description.
            var features = GetHiFeaturesForStreamDescriptor(side, streamDescriptor);
            return _streamingProgramModifierFactory.CreateProgramModifiers(configuration, side, features, streamDescriptor);
        }

        private IEnumerable<global::Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures.IHiFeature> GetHiFeaturesForStreamDescriptor(Side side, IStreamDescriptor streamDescriptor)
        {
            StreamingProgramAccessType accessType = ToStreamingProgramAccessType(streamDescriptor.Type);
            // Where is lazy, so the filter runs again for each of Any, Count and Single below.
            var fittedStreamingProgram = _fittingDataManager.HiFittingDescriptions[side].StreamingPrograms.Where(p => p.StreamingProgramAccessType == accessType);

            // Zero matches are logged rather than thrown, and an empty feature list is returned,
            // so the program is still built.
            if (!fittedStreamingProgram.Any())
            {
                LogService.Log(this, LogSeverity.Error, "No matching streaming program could be found for: {0}", streamDescriptor);
                return Enumerable.Empty<global::Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures.IHiFeature>();
            }
            // Several matches are also treated as an error and yield no features, instead of
            // picking one of them.
            if (fittedStreamingProgram.Count() > 1)
            {
                LogService.Log(this, LogSeverity.Error, "More than one matching streaming program found for: {0}", streamDescriptor);
                return Enumerable.Empty<global::Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures.IHiFeature>();
            }
            // With exactly one match, its features come first, followed by the side's global
            // features.
            return fittedStreamingProgram.Single().HiFeatures.Concat(_fittingDataManager.HiFittingDescriptions[side].GlobalFeatures);
        }

        /// <summary>
        /// A one-to-one mapping of the four known stream types. Any other value throws, and that
        /// stops program creation, since this runs for every side being built.
        /// </summary>
        private StreamingProgramAccessType ToStreamingProgramAccessType(StreamType streamType)
        {
            StreamingProgramAccessType accessType;
            switch (streamType)
            {
                case StreamType.StreamerLeft:
                    accessType = StreamingProgramAccessType.StreamerLeft;
                    break;
                case StreamType.Phone:
                    accessType = StreamingProgramAccessType.Phone;
                    break;
                case StreamType.StreamerRight:
                    accessType = StreamingProgramAccessType.StreamerRight;
                    break;
                case StreamType.Tv:
                    accessType = StreamingProgramAccessType.Tv;
                     break;
                default:
                    throw new ArgumentOutOfRangeException(string.Format(CultureInfo.InvariantCulture, @"Unknown stream type of {0}", streamType));
            }
            return accessType;
        }

        /// <summary>
        /// Selects the configuration whose manager gets cached. Only Phone is singled out, so Tv
        /// and both streamer types share the general shared configuration, though they are still
        /// cached under separate keys.
        /// </summary>
        private IProgramModifierConfiguration GetSharedConfiguration(StreamType streamType)
        {
            switch (streamType)
            {
                case StreamType.Phone:
                    return _phoneProgramModifierSharedConfiguration;
                default:
                    return _streamingProgramModifierSharedConfiguration;
            }
        }

        /// <summary>
        /// Selects the configuration for the per-program manager, split the same way as the shared
        /// one: Phone versus all other stream types.
        /// </summary>
        private IProgramModifierConfiguration GetNonSharedConfiguration(StreamType streamType)
        {
            switch (streamType)
            {
                case StreamType.Phone:
                    return _phoneProgramModifierConfiguration;
                default:
                    return _streamingProgramModifierConfiguration;
            }
        }
    }
}
