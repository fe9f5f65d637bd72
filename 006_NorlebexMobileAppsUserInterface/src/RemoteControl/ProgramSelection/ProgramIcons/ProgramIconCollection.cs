/*
 * Builds the full set of program icons for program selection in one pass: each icon kind gets an
 * image state group made of six drawables loaded from the app's resources, and read-only
 * properties hand those groups out. The constructor does all of the loading through GetDrawable,
 * which reads from the application context. Creating the collection therefore costs 162 drawable
 * lookups up front and needs no activity. After that, each property is a plain field read that
 * returns the same group instance on every call, so all callers share these instances.
 */
using Android.App;
using Norlebex.MobileApps.UserInterface.Controls;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramIcons;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramIcons
{
    /// <summary>
    /// Implements IProgramIconCollection with one group per icon kind, including Unknown next to
    /// the named kinds. No field is reassigned after construction, so an instance never changes
    /// once built.
    /// </summary>
    public sealed class ProgramIconCollection : IProgramIconCollection
    {
        /// <summary>
        /// Twenty-seven readonly backing fields, one per public property. Each is assigned once in
        /// the constructor, always to a newly constructed ImageStateGroup, so none is null once
        /// construction finishes.
        /// </summary>
        private readonly IImageStateGroup _a2dbBackingValue;
        private readonly IImageStateGroup _acousticTelephoneBackingValue;
        private readonly IImageStateGroup _audioJackBackingValue;
        private readonly IImageStateGroup _automaticBackingValue;
        private readonly IImageStateGroup _autoMicBackingValue;
        private readonly IImageStateGroup _carPlaneBackingValue;
        private readonly IImageStateGroup _conversationInNoiseBackingValue;
        private readonly IImageStateGroup _conversationInQuietBackingValue;
        private readonly IImageStateGroup _daiBackingValue;
        private readonly IImageStateGroup _euroPlugBackingValue;
        private readonly IImageStateGroup _largeGroupConversationsBackingValue;
        private readonly IImageStateGroup _loopSystemBackingValue;
        private readonly IImageStateGroup _musicBackingValue;
        private readonly IImageStateGroup _muteBackingValue;
        private readonly IImageStateGroup _noiseBackingValue;
        private readonly IImageStateGroup _phoneBackingValue;
        private readonly IImageStateGroup _program1BackingValue;
        private readonly IImageStateGroup _program2BackingValue;
        private readonly IImageStateGroup _program3BackingValue;
        private readonly IImageStateGroup _program4BackingValue;
        private readonly IImageStateGroup _programABackingValue;
        private readonly IImageStateGroup _quietBackingValue;
        private readonly IImageStateGroup _smallGroupConversationsBackingValue;
        private readonly IImageStateGroup _uMicBackingValue;
        private readonly IImageStateGroup _uTvBackingValue;
        private readonly IImageStateGroup _worshipBackingValue;
        private readonly IImageStateGroup _unknownBackingValue;

        /// <summary>
        /// Everything is loaded eagerly here, so a missing resource id makes the Resources lookup
        /// throw during construction rather than later when a property is read. Adding an icon kind
        /// means adding a field, an assignment here and a property, plus a member on
        /// IProgramIconCollection if callers reach it through that interface.
        /// </summary>
        public ProgramIconCollection()
        {
            // Each group takes six resource ids from one consecutive block, passed in a fixed
            // non-ascending order. For this block, starting at 2130837684, the arguments are
            // base+0, base+2, base+3, base+4, base+1 and base+5. Every group below repeats that
            // pattern, so the position of an argument decides which state ImageStateGroup uses it
            // for. Swapping two arguments silently changes which image appears for a state.
            _a2dbBackingValue = new ImageStateGroup(
                GetDrawable(2130837684),
                GetDrawable(2130837686),
                GetDrawable(2130837687),
                GetDrawable(2130837688),
                GetDrawable(2130837685),
                GetDrawable(2130837689));

            _acousticTelephoneBackingValue = new ImageStateGroup(
                GetDrawable(2130837696),
                GetDrawable(2130837698),
                GetDrawable(2130837699),
                GetDrawable(2130837700),
                GetDrawable(2130837697),
                GetDrawable(2130837701));

            _audioJackBackingValue = new ImageStateGroup(
                GetDrawable(2130837702),
                GetDrawable(2130837704),
                GetDrawable(2130837705),
                GetDrawable(2130837706),
                GetDrawable(2130837703),
                GetDrawable(2130837707));

            _automaticBackingValue = new ImageStateGroup(
                GetDrawable(2130837708),
                GetDrawable(2130837710),
                GetDrawable(2130837711),
                GetDrawable(2130837712),
                GetDrawable(2130837709),
                GetDrawable(2130837713));

            _autoMicBackingValue = new ImageStateGroup(
                GetDrawable(2130837714),
                GetDrawable(2130837716),
                GetDrawable(2130837717),
                GetDrawable(2130837718),
                GetDrawable(2130837715),
                GetDrawable(2130837719));

            _carPlaneBackingValue = new ImageStateGroup(
                GetDrawable(2130837720),
                GetDrawable(2130837722),
                GetDrawable(2130837723),
                GetDrawable(2130837724),
                GetDrawable(2130837721),
                GetDrawable(2130837725));

            _conversationInNoiseBackingValue = new ImageStateGroup(
                GetDrawable(2130837732),
                GetDrawable(2130837734),
                GetDrawable(2130837735),
                GetDrawable(2130837736),
                GetDrawable(2130837733),
                GetDrawable(2130837737));

            _conversationInQuietBackingValue = new ImageStateGroup(
                GetDrawable(2130837738),
                GetDrawable(2130837740),
                GetDrawable(2130837741),
                GetDrawable(2130837742),
                GetDrawable(2130837739),
                GetDrawable(2130837743));

            _daiBackingValue = new ImageStateGroup(
                GetDrawable(2130837750),
                GetDrawable(2130837752),
                GetDrawable(2130837753),
                GetDrawable(2130837754),
                GetDrawable(2130837751),
                GetDrawable(2130837755));

            _euroPlugBackingValue = new ImageStateGroup(
                GetDrawable(2130837756),
                GetDrawable(2130837758),
                GetDrawable(2130837759),
                GetDrawable(2130837760),
                GetDrawable(2130837757),
                GetDrawable(2130837761));

            _largeGroupConversationsBackingValue = new ImageStateGroup(
                GetDrawable(2130837768),
                GetDrawable(2130837770),
                GetDrawable(2130837771),
                GetDrawable(2130837772),
                GetDrawable(2130837769),
                GetDrawable(2130837773));

            // The blocks do not follow field order. This group's block starts below the one used
            // for LargeGroupConversations, and Unknown's block sits between those of Noise and
            // Phone. An id cannot be derived from where its property sits in this class.
            _loopSystemBackingValue = new ImageStateGroup(
                GetDrawable(2130837762),
                GetDrawable(2130837764),
                GetDrawable(2130837765),
                GetDrawable(2130837766),
                GetDrawable(2130837763),
                GetDrawable(2130837767));

            _musicBackingValue = new ImageStateGroup(
                GetDrawable(2130837774),
                GetDrawable(2130837776),
                GetDrawable(2130837777),
                GetDrawable(2130837778),
                GetDrawable(2130837775),
                GetDrawable(2130837779));

            _muteBackingValue = new ImageStateGroup(
                GetDrawable(2130837780),
                GetDrawable(2130837782),
                GetDrawable(2130837783),
                GetDrawable(2130837784),
                GetDrawable(2130837781),
                GetDrawable(2130837785));

            _noiseBackingValue = new ImageStateGroup(
                GetDrawable(2130837786),
                GetDrawable(2130837788),
                GetDrawable(2130837789),
                GetDrawable(2130837790),
                GetDrawable(2130837787),
                GetDrawable(2130837791));

            _phoneBackingValue = new ImageStateGroup(
                GetDrawable(2130837798),
                GetDrawable(2130837800),
                GetDrawable(2130837801),
                GetDrawable(2130837802),
                GetDrawable(2130837799),
                GetDrawable(2130837803));

            _program1BackingValue = new ImageStateGroup(
                GetDrawable(2130837654),
                GetDrawable(2130837656),
                GetDrawable(2130837657),
                GetDrawable(2130837658),
                GetDrawable(2130837655),
                GetDrawable(2130837659));

            _program2BackingValue = new ImageStateGroup(
                GetDrawable(2130837666),
                GetDrawable(2130837668),
                GetDrawable(2130837669),
                GetDrawable(2130837670),
                GetDrawable(2130837667),
                GetDrawable(2130837671));

            _program3BackingValue = new ImageStateGroup(
                GetDrawable(2130837672),
                GetDrawable(2130837674),
                GetDrawable(2130837675),
                GetDrawable(2130837676),
                GetDrawable(2130837673),
                GetDrawable(2130837677));

            _program4BackingValue = new ImageStateGroup(
                GetDrawable(2130837678),
                GetDrawable(2130837680),
                GetDrawable(2130837681),
                GetDrawable(2130837682),
                GetDrawable(2130837679),
                GetDrawable(2130837683));

            _programABackingValue = new ImageStateGroup(
                GetDrawable(2130837690),
                GetDrawable(2130837692),
                GetDrawable(2130837693),
                GetDrawable(2130837694),
                GetDrawable(2130837691),
                GetDrawable(2130837695));

            _quietBackingValue = new ImageStateGroup(
                GetDrawable(2130837804),
                GetDrawable(2130837806),
                GetDrawable(2130837807),
                GetDrawable(2130837808),
                GetDrawable(2130837805),
                GetDrawable(2130837809));

            _smallGroupConversationsBackingValue = new ImageStateGroup(
                GetDrawable(2130837810),
                GetDrawable(2130837812),
                GetDrawable(2130837813),
                GetDrawable(2130837814),
                GetDrawable(2130837811),
                GetDrawable(2130837815));

            _uMicBackingValue = new ImageStateGroup(
                GetDrawable(2130837816),
                GetDrawable(2130837818),
                GetDrawable(2130837819),
                GetDrawable(2130837820),
                GetDrawable(2130837817),
                GetDrawable(2130837821));

            _uTvBackingValue = new ImageStateGroup(
                GetDrawable(2130837822),
                GetDrawable(2130837824),
                GetDrawable(2130837825),
                GetDrawable(2130837826),
                GetDrawable(2130837823),
                GetDrawable(2130837827));

            _worshipBackingValue = new ImageStateGroup(
                GetDrawable(2130837828),
                GetDrawable(2130837830),
                GetDrawable(2130837831),
                GetDrawable(2130837832),
                GetDrawable(2130837829),
                GetDrawable(2130837833));

            // Unknown is built the same way as the named kinds, with its own six drawables, so
            // reading it yields a complete group like any other.
            _unknownBackingValue = new ImageStateGroup(
                GetDrawable(2130837792),
                GetDrawable(2130837794),
                GetDrawable(2130837795),
                GetDrawable(2130837796),
                GetDrawable(2130837793),
                GetDrawable(2130837797));
        }

        /// <summary>
        /// Each property returns its backing field unchanged and loads nothing, so repeated reads
        /// are cheap and return the identical group object.
        /// </summary>
        public IImageStateGroup A2db
        {
            get { return _a2dbBackingValue; }
        }

        public IImageStateGroup AcousticTelephone
        {
            get { return _acousticTelephoneBackingValue; }
        }

        public IImageStateGroup Automatic
        {
            get { return _automaticBackingValue; }
        }

        public IImageStateGroup AutoMic
        {
            get { return _autoMicBackingValue; }
        }

        public IImageStateGroup AudioJack
        {
            get { return _audioJackBackingValue; }
        }

        public IImageStateGroup CarPlane
        {
            get { return _carPlaneBackingValue; }
        }

        public IImageStateGroup ConversationInNoise
        {
            get { return _conversationInNoiseBackingValue; }
        }

        public IImageStateGroup ConversationInQuiet
        {
            get { return _conversationInQuietBackingValue; }
        }

        public IImageStateGroup DAI
        {
            get { return _daiBackingValue; }
        }

        public IImageStateGroup EuroPlug
        {
            get { return _euroPlugBackingValue; }
        }

        public IImageStateGroup LargeGroupConversations
        {
            get { return _largeGroupConversationsBackingValue; }
        }

        public IImageStateGroup LoopSystem
        {
            get { return _loopSystemBackingValue; }
        }

        public IImageStateGroup Music
        {
            get { return _musicBackingValue; }
        }

        public IImageStateGroup Mute
        {
            get { return _muteBackingValue; }
        }

        public IImageStateGroup Noise
        {
            get { return _noiseBackingValue; }
        }

        public IImageStateGroup Phone
        {
            get { return _phoneBackingValue; }
        }

        public IImageStateGroup Program1
        {
            get { return _program1BackingValue; }
        }

        public IImageStateGroup Program2
        {
            get { return _program2BackingValue; }
        }

        public IImageStateGroup Program3
        {
            get { return _program3BackingValue; }
        }

        public IImageStateGroup Program4
        {
            get { return _program4BackingValue; }
        }

        public IImageStateGroup ProgramA
        {
            get { return _programABackingValue; }
        }

        public IImageStateGroup Quiet
        {
            get { return _quietBackingValue; }
        }

        public IImageStateGroup SmallGroupConversations
        {
            get { return _smallGroupConversationsBackingValue; }
        }

        /// <summary>
        /// uMic and uTv keep a leading lowercase letter, and callers must use that exact casing.
        /// </summary>
        public IImageStateGroup uMic
        {
            get { return _uMicBackingValue; }
        }

        public IImageStateGroup uTv
        {
            get { return _uTvBackingValue; }
        }

        public IImageStateGroup Worship
        {
            get { return _worshipBackingValue; }
        }

        public IImageStateGroup Unknown
        {
            get { return _unknownBackingValue; }
        }

        /// <summary>
        /// Wraps one drawable resource in an ImageContainer. Going through Application.Context
        /// instead of an activity lets the parameterless constructor load resources without being
        /// handed any context.
        /// </summary>
        private static IImageContainer GetDrawable(int drawableId)
        {
            // A new ImageContainer and a new Resources lookup are made on every call, so the
            // constructor's 162 calls produce 162 separate containers.
            return new ImageContainer(Application.Context.Resources.GetDrawable(drawableId));
        }
    }
}
