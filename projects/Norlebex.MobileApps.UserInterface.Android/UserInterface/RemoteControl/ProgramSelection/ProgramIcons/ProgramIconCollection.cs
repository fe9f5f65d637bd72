/*
 * Builds, once at construction, the full set of button images used when picking a program or input
 * source on the remote control, and hands each set out through a read-only property of
 * IProgramIconCollection. The constructor loads each drawable through GetDrawable, which wraps an
 * Android resource in an ImageContainer. It then groups five of those containers into one
 * ImageStateGroup per program. Each group is stored in a readonly field, and the matching getter
 * only returns that field, so a caller gets the same instance every time for the life of the
 * collection. The only call order to keep is that the object must be constructed while
 * Application.Context can resolve resources.
 */
using Norlebex.MobileApps.UserInterface.Controls;
using Android.App;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramIcons
{
    /// <summary>
    /// Immutable after construction: all 34 groups are created up front, none lazily. Whoever calls
    /// the constructor therefore pays for loading all 170 drawables, five per group, in one go.
    /// </summary>
    public sealed class ProgramIconCollection : IProgramIconCollection
    {
        /// <summary>
        /// Every ImageStateGroup takes its images as positional arguments, and the resource names
        /// follow the same slot order in each group: pressed_off, then non_pressed_on, on_tapped,
        /// on_longpressed, off_tapped. A new program has to keep that order, because swapping two
        /// arguments would quietly pair a state with another state's picture. If any resource id
        /// cannot be resolved, Android's Resources throws, the constructor fails, and no collection
        /// object is returned.
        /// </summary>
        public ProgramIconCollection()
        {
            // Automatic and Mute follow the plain naming pattern: the same stem, with each of the
            // five suffixes in slot order.
            _automaticBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_automatic_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_automatic_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_automatic_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_automatic_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_automatic_off_tapped));
            _muteBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_mute_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_mute_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_mute_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_mute_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_mute_off_tapped));
            // In the five manual groups the second slot takes a drawable whose name starts with
            // memory rather than manual, with the number matching the group. For example,
            // _manual03BackingValue is built from ri_cmd_manual03_pressed_off,
            // ri_cmd_memory03_non_pressed_on, ri_cmd_manual03_on_tapped and so on.
            _manual01BackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_manual01_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_memory01_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_manual01_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_manual01_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_manual01_off_tapped));
            _manual02BackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_manual02_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_memory02_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_manual02_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_manual02_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_manual02_off_tapped));
            _manual03BackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_manual03_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_memory03_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_manual03_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_manual03_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_manual03_off_tapped));
            _manual04BackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_manual04_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_memory04_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_manual04_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_manual04_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_manual04_off_tapped));
            _manual05BackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_manual05_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_memory05_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_manual05_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_manual05_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_manual05_off_tapped));
            // The general directional-listening group has drawables of its own, named with the
            // directional stem.
            _directionalListeningBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_directional_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_directional_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_directional_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_directional_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_directional_off_tapped));
            // The four sides of directional listening reuse the zoom drawables, chosen by the
            // suffix _f, _b, _l or _r. The same resource ids are loaded again for the ZoomPosition
            // groups further down. Because each GetDrawable call creates its own ImageContainer,
            // the two sets are separate objects even though they show the same pictures.
            _directionalListeningFrontBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_zoom_pressed_off_f), GetDrawable(Resource.Drawable.ri_cmd_zoom_non_pressed_on_f), GetDrawable(Resource.Drawable.ri_cmd_zoom_on_tapped_f), GetDrawable(Resource.Drawable.ri_cmd_zoom_on_longpressed_f), GetDrawable(Resource.Drawable.ri_cmd_zoom_off_tapped_f));
            _directionalListeningBackBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_zoom_pressed_off_b), GetDrawable(Resource.Drawable.ri_cmd_zoom_non_pressed_on_b), GetDrawable(Resource.Drawable.ri_cmd_zoom_on_tapped_b), GetDrawable(Resource.Drawable.ri_cmd_zoom_on_longpressed_b), GetDrawable(Resource.Drawable.ri_cmd_zoom_off_tapped_b));
            _directionalListeningLeftBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_zoom_pressed_off_l), GetDrawable(Resource.Drawable.ri_cmd_zoom_non_pressed_on_l), GetDrawable(Resource.Drawable.ri_cmd_zoom_on_tapped_l), GetDrawable(Resource.Drawable.ri_cmd_zoom_on_longpressed_l), GetDrawable(Resource.Drawable.ri_cmd_zoom_off_tapped_l));
            _directionalListeningRightBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_zoom_pressed_off_r), GetDrawable(Resource.Drawable.ri_cmd_zoom_non_pressed_on_r), GetDrawable(Resource.Drawable.ri_cmd_zoom_on_tapped_r), GetDrawable(Resource.Drawable.ri_cmd_zoom_on_longpressed_r), GetDrawable(Resource.Drawable.ri_cmd_zoom_off_tapped_r));
            // From here to the input sources, each group again follows the plain stem-plus-suffix
            // pattern. A new entry only needs a new stem and matching resources.
            _reverberantBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_reverberant_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_reverberant_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_reverberant_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_reverberant_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_reverberant_off_tapped));
            _musicBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_music_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_music_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_music_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_music_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_music_off_tapped));
            _noiseBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_noise_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_noise_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_noise_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_noise_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_noise_off_tapped));
            // These stems are camelCase in the resource names, for example
            // ri_cmd_speechInCar_on_tapped, and must match the generated Resource.Drawable members
            // exactly.
            _speechInCarBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_speechInCar_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_speechInCar_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_speechInCar_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_speechInCar_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_speechInCar_off_tapped));
            _calmSituationBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_calmSituation_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_calmSituation_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_calmSituation_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_calmSituation_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_calmSituation_off_tapped));
            _speechInNoiseBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_speechInNoise_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_speechInNoise_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_speechInNoise_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_speechInNoise_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_speechInNoise_off_tapped));
            _speechInWindBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_speechInWind_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_speechInWind_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_speechInWind_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_speechInWind_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_speechInWind_off_tapped));
            _stereoZoomBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_stereoZoom_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_stereoZoom_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_stereoZoom_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_stereoZoom_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_stereoZoom_off_tapped));
            // The fm and coil groups are the images behind the FM and TCoil properties. The coil
            // field keeps a shorter name than its property.
            _fmBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_fm_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_fm_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_fm_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_fm_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_fm_off_tapped));
            _coilBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_coil_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_coil_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_coil_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_coil_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_coil_off_tapped));
            // Phone groups come in two variants, acoustic here and digital below, each with its
            // own full set of five drawables.
            _phoneAcousticBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_phone_acoustic_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_phone_acoustic_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_phone_acoustic_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_phone_acoustic_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_phone_acoustic_off_tapped));
            // Custom and Default are built from exactly the same five resource ids.
            _customBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_manual_custom_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_manual_custom_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_manual_custom_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_manual_custom_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_manual_custom_off_tapped));
            // This repeats Custom's argument list, so Default shows the same pictures but is a
            // distinct ImageStateGroup. Changing one of the two lines leaves the other property
            // unchanged.
            _defaultBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_manual_custom_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_manual_custom_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_manual_custom_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_manual_custom_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_manual_custom_off_tapped));
            _phoneDigitalBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_phone_digital_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_phone_digital_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_phone_digital_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_phone_digital_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_phone_digital_off_tapped));
            // The TV, Bluetooth and audio-jack groups cover input sources rather than listening
            // programs, and they are handed out the same way.
            _tvBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_tv_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_tv_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_tv_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_tv_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_tv_off_tapped));
            _bluetoothBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_bt_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_bt_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_bt_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_bt_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_bt_off_tapped));
            _audioJackBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_audiojack_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_audiojack_non_pressed_on), GetDrawable(Resource.Drawable.ri_cmd_audiojack_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_audiojack_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_audiojack_off_tapped));
            // ZoomPositionAuto is the only group whose second slot uses an enabled_on drawable
            // instead of a non_pressed_on one. The other four slots follow the usual pattern.
            _zoomPositionAutoBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_zoom_pos_auto_pressed_off), GetDrawable(Resource.Drawable.ri_cmd_zoom_pos_auto_enabled_on), GetDrawable(Resource.Drawable.ri_cmd_zoom_pos_auto_on_tapped), GetDrawable(Resource.Drawable.ri_cmd_zoom_pos_auto_on_longpressed), GetDrawable(Resource.Drawable.ri_cmd_zoom_pos_auto_off_tapped));
            // The four fixed zoom positions load the same _b, _f, _l and _r zoom drawables as the
            // directional-listening sides above, each into new containers.
            _zoomPositionBackBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_zoom_pressed_off_b), GetDrawable(Resource.Drawable.ri_cmd_zoom_non_pressed_on_b), GetDrawable(Resource.Drawable.ri_cmd_zoom_on_tapped_b), GetDrawable(Resource.Drawable.ri_cmd_zoom_on_longpressed_b), GetDrawable(Resource.Drawable.ri_cmd_zoom_off_tapped_b));
            _zoomPositionFrontBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_zoom_pressed_off_f), GetDrawable(Resource.Drawable.ri_cmd_zoom_non_pressed_on_f), GetDrawable(Resource.Drawable.ri_cmd_zoom_on_tapped_f), GetDrawable(Resource.Drawable.ri_cmd_zoom_on_longpressed_f), GetDrawable(Resource.Drawable.ri_cmd_zoom_off_tapped_f));
            _zoomPositionLeftBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_zoom_pressed_off_l), GetDrawable(Resource.Drawable.ri_cmd_zoom_non_pressed_on_l), GetDrawable(Resource.Drawable.ri_cmd_zoom_on_tapped_l), GetDrawable(Resource.Drawable.ri_cmd_zoom_on_longpressed_l), GetDrawable(Resource.Drawable.ri_cmd_zoom_off_tapped_l));
            _zoomPositionRightBackingValue = new ImageStateGroup(GetDrawable(Resource.Drawable.ri_cmd_zoom_pressed_off_r), GetDrawable(Resource.Drawable.ri_cmd_zoom_non_pressed_on_r), GetDrawable(Resource.Drawable.ri_cmd_zoom_on_tapped_r), GetDrawable(Resource.Drawable.ri_cmd_zoom_on_longpressed_r), GetDrawable(Resource.Drawable.ri_cmd_zoom_off_tapped_r));
        }

        /// <summary>
        /// Each getter only returns the field set in the constructor. The fields are readonly and
        /// each is assigned from a new expression, so no property returns null and repeated reads
        /// return the same object.
        /// </summary>
        public IImageStateGroup Automatic
        {
            get { return _automaticBackingValue; }
        }

        public IImageStateGroup Mute
        {
            get { return _muteBackingValue; }
        }

        public IImageStateGroup Manual01
        {
            get { return _manual01BackingValue; }
        }

        public IImageStateGroup Manual02
        {
            get { return _manual02BackingValue; }
        }

        public IImageStateGroup Manual03
        {
            get { return _manual03BackingValue; }
        }

        public IImageStateGroup Manual04
        {
            get { return _manual04BackingValue; }
        }

        public IImageStateGroup Manual05
        {
            get { return _manual05BackingValue; }
        }

        /// <summary>
        /// DirectionalListening is the general group; the four side-specific groups follow.
        /// </summary>
        public IImageStateGroup DirectionalListening
        {
            get { return _directionalListeningBackingValue; }
        }

        public IImageStateGroup DirectionalListeningFront
        {
            get { return _directionalListeningFrontBackingValue; }
        }

        public IImageStateGroup DirectionalListeningBack
        {
            get { return _directionalListeningBackBackingValue; }
        }

        public IImageStateGroup DirectionalListeningLeft
        {
            get { return _directionalListeningLeftBackingValue; }
        }

        public IImageStateGroup DirectionalListeningRight
        {
            get { return _directionalListeningRightBackingValue; }
        }

        public IImageStateGroup Reverberant
        {
            get { return _reverberantBackingValue; }
        }

        public IImageStateGroup Music
        {
            get { return _musicBackingValue; }
        }

        public IImageStateGroup Noise
        {
            get { return _noiseBackingValue; }
        }

        public IImageStateGroup SpeechInCar
        {
            get { return _speechInCarBackingValue; }
        }

        public IImageStateGroup CalmSituation
        {
            get { return _calmSituationBackingValue; }
        }

        public IImageStateGroup SpeechInNoise
        {
            get { return _speechInNoiseBackingValue; }
        }

        public IImageStateGroup SpeechInWind
        {
            get { return _speechInWindBackingValue; }
        }

        public IImageStateGroup StereoZoom
        {
            get { return _stereoZoomBackingValue; }
        }

        public IImageStateGroup FM
        {
            get { return _fmBackingValue; }
        }

        /// <summary>
        /// TCoil is backed by _coilBackingValue, so renaming either one does not affect the other.
        /// </summary>
        public IImageStateGroup TCoil
        {
            get { return _coilBackingValue; }
        }

        public IImageStateGroup PhoneAcoustic
        {
            get { return _phoneAcousticBackingValue; }
        }

        public IImageStateGroup Custom
        {
            get { return _customBackingValue; }
        }

        /// <summary>
        /// Returns a separate object from Custom, even though both were built from identical
        /// drawables.
        /// </summary>
        public IImageStateGroup Default
        {
            get { return _defaultBackingValue; }
        }

        public IImageStateGroup PhoneDigital
        {
            get { return _phoneDigitalBackingValue; }
        }

        public IImageStateGroup TV
        {
            get { return _tvBackingValue; }
        }

        public IImageStateGroup AudioJack
        {
            get { return _audioJackBackingValue; }
        }

        /// <summary>
        /// BluetoothStreaming is backed by _bluetoothBackingValue, which is loaded from the
        /// bt-named drawables.
        /// </summary>
        public IImageStateGroup BluetoothStreaming
        {
            get { return _bluetoothBackingValue; }
        }

        /// <summary>
        /// The zoom-position properties mirror the DirectionalListening side properties image for
        /// image, but return different instances.
        /// </summary>
        public IImageStateGroup ZoomPositionAuto
        {
            get { return _zoomPositionAutoBackingValue; }
        }

        public IImageStateGroup ZoomPositionBack
        {
            get { return _zoomPositionBackBackingValue; }
        }

        public IImageStateGroup ZoomPositionFront
        {
            get { return _zoomPositionFrontBackingValue; }
        }

        public IImageStateGroup ZoomPositionLeft
        {
            get { return _zoomPositionLeftBackingValue; }
        }

        public IImageStateGroup ZoomPositionRight
        {
            get { return _zoomPositionRightBackingValue; }
        }

        /// <summary>
        /// Reads through the process-wide Application.Context instead of an activity, so the
        /// collection can be built without a view or activity at hand. Resources.GetDrawable is
        /// called again on every call and its result goes into a new ImageContainer, so no
        /// container is shared between groups, even for the same id.
        /// </summary>
        private static IImageContainer GetDrawable (int drawableId)
        {
            return new ImageContainer(Application.Context.Resources.GetDrawable(drawableId));
        }

        /// <summary>
        /// Each field is assigned only in the constructor and never reassigned. The declaration
        /// order differs from the constructor's in places, for example right before left and
        /// default before phoneAcoustic. That has no effect, because each field is set by name.
        /// </summary>
        private readonly IImageStateGroup _automaticBackingValue;
        private readonly IImageStateGroup _muteBackingValue;
        private readonly IImageStateGroup _manual01BackingValue;
        private readonly IImageStateGroup _manual02BackingValue;
        private readonly IImageStateGroup _manual03BackingValue;
        private readonly IImageStateGroup _manual04BackingValue;
        private readonly IImageStateGroup _manual05BackingValue;
        private readonly IImageStateGroup _directionalListeningBackingValue;
        private readonly IImageStateGroup _directionalListeningFrontBackingValue;
        private readonly IImageStateGroup _directionalListeningBackBackingValue;
        private readonly IImageStateGroup _directionalListeningRightBackingValue;
        private readonly IImageStateGroup _directionalListeningLeftBackingValue;
        private readonly IImageStateGroup _reverberantBackingValue;
        private readonly IImageStateGroup _musicBackingValue;
        private readonly IImageStateGroup _noiseBackingValue;
        private readonly IImageStateGroup _speechInCarBackingValue;
        private readonly IImageStateGroup _calmSituationBackingValue;
        private readonly IImageStateGroup _speechInNoiseBackingValue;
        private readonly IImageStateGroup _speechInWindBackingValue;
        private readonly IImageStateGroup _stereoZoomBackingValue;
        private readonly IImageStateGroup _fmBackingValue;
        private readonly IImageStateGroup _coilBackingValue;
        private readonly IImageStateGroup _defaultBackingValue;
        private readonly IImageStateGroup _phoneAcousticBackingValue;
        private readonly IImageStateGroup _customBackingValue;
        private readonly IImageStateGroup _phoneDigitalBackingValue;
        private readonly IImageStateGroup _tvBackingValue;
        private readonly IImageStateGroup _bluetoothBackingValue;
        private readonly IImageStateGroup _audioJackBackingValue;
        private readonly IImageStateGroup _zoomPositionAutoBackingValue;
        private readonly IImageStateGroup _zoomPositionBackBackingValue;
        private readonly IImageStateGroup _zoomPositionFrontBackingValue;
        private readonly IImageStateGroup _zoomPositionLeftBackingValue;
        private readonly IImageStateGroup _zoomPositionRightBackingValue;
    }
}
