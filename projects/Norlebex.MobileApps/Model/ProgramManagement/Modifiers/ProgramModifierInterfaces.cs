/*
 * Declares the program modifier contracts, one for each adjustable aspect of a program: mute,
 * output volume, zoom, CROS balance and mute, toggle program activation, streaming program
 * activation, pause, phone call actions and streaming volume. Every contract here derives from
 * IProgramModifier, so a program can return it through GetModifier. The composite contracts expose
 * the two modifiers they combine as properties.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.ValueRanges;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.Model.Streaming;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    /// <summary>
    /// Mute with two SetIsMutedAsync overloads, one without a side and one that targets an
    /// ActionSide; SupportsMuting is exposed apart from IsMuted.
    /// </summary>
    public interface IMuteModifier : IProgramModifier
    {
        bool SupportsMuting { get; }

        bool IsMuted { get; }

        Task SetIsMutedAsync(bool enableMute);

        Task SetIsMutedAsync(bool enableMute, ActionSide actionSide);
    }

    /// <summary>
    /// Adds no members and only gives the unknown toggle program's mute modifier its own type.
    /// </summary>
    public interface IUnknownToggleProgramMuteModifier : IMuteModifier
    {
    }

    /// <summary>
    /// Absolute volume inside a step range. The step count is an sbyte, so one call can pass at
    /// most 127 steps, and CanIncreaseVolume and CanDecreaseVolume let callers check the range
    /// before they move.
    /// </summary>
    public interface IAbsoluteOutputModifier : IProgramModifier
    {
        IStepValueRange StepValueRange { get; }

        Task IncreaseVolumeAsync(sbyte steps);

        Task DecreaseVolumeAsync(sbyte steps);

        bool CanIncreaseVolume();

        bool CanDecreaseVolume();
    }

    /// <summary>
    /// Relative volume: up or down with no step count and no range exposed.
    /// </summary>
    public interface IRelativeOutputModifier : IProgramModifier
    {
        Task IncreaseVolumeAsync();

        Task DecreaseVolumeAsync();
    }

    /// <summary>
    /// Sets the zoom to one of the ZoomPosition values that ValueRange offers.
    /// </summary>
    public interface IZoomControlModifier : IProgramModifier
    {
        IEnumValueRange<ZoomPosition> ValueRange { get; }

        Task SetZoomPositionAsync(ZoomPosition zoomPosition);
    }

    /// <summary>
    /// Balance between the HI side and the CROS side over a step range: set an absolute position or
    /// shift by a number of steps toward either side, with a check for each direction of shift.
    /// </summary>
    public interface ICrosBalanceModifier : IProgramModifier
    {
        IStepValueRange StepValueRange { get; }

        Task SetBalancePositionAsync(int balancePosition);

        Task ShiftBalanceToHiSideAsync(int steps);

        Task ShiftBalanceToCrosSideAsync(int steps);

        bool CanShiftBalanceToHiSide();

        bool CanShiftBalanceToCrosSide();
    }

    /// <summary>
    /// Mutes and unmutes the HI side and the CROS side separately, with a state flag for each.
    /// </summary>
    public interface ICrosMuteModifier : IProgramModifier
    {
        bool IsHiMuted { get; }

        bool IsCrosMuted { get; }

        bool SupportsMuting { get; }

        Task MuteHiSideAsync();

        Task UnmuteHiSideAsync();

        Task MuteCrosSideAsync();

        Task UnmuteCrosSideAsync();
    }

    /// <summary>
    /// Adds no members and only gives the unknown toggle program's CROS mute modifier its own type.
    /// </summary>
    public interface IUnknownToggleProgramCrosMuteModifier : ICrosMuteModifier
    {
    }

    /// <summary>
    /// Tries to switch to the described toggle program and returns a bool as the result.
    /// </summary>
    public interface IAbsoluteToggleProgramActivationModifier : IProgramModifier
    {
        Task<bool> TrySetToggleProgramAsync(IToggleProgramDescriptor toggleProgramDescriptor);
    }

    /// <summary>
    /// Moves on to the next toggle program without a target being named.
    /// </summary>
    public interface IRelativeToggleProgramActivationModifier : IProgramModifier
    {
        Task MoveToNextToggleProgramAsync();
    }

    /// <summary>
    /// Tries to activate the startup toggle program and returns a bool as the result.
    /// </summary>
    public interface IStartupToggleProgramActivationModifier : IProgramModifier
    {
        Task<bool> TrySetStartupToggleProgramAsync();
    }

    /// <summary>
    /// Activates the mute toggle program and exposes an event for that activation.
    /// </summary>
    public interface IMuteToggleProgramActivationModifier : IProgramModifier
    {
        Task SetMuteToggleProgramAsync();

        event EventHandler MuteProgramActivated;
    }

    /// <summary>
    /// CanDeclareActiveToggleProgram tells whether the declaring method may be used.
    /// </summary>
    public interface IDeclareActiveToggleProgramModifier : IProgramModifier
    {
        bool CanDeclareActiveToggleProgram { get; }

        void DeclareActiveToggleProgram(IToggleProgramDescriptor toggleProgramDescriptor);
    }

    /// <summary>
    /// Tries to activate a described streaming program or to deactivate the current one; each call
    /// returns a bool as the result.
    /// </summary>
    public interface IStreamingProgramActivationModifier : IProgramModifier
    {
        Task<bool> TryActivateStreamingProgramAsync(IStreamingProgramDescriptor streamingProgramDescriptor);

        Task<bool> TryDeactivateStreamingProgramAsync();
    }

    /// <summary>
    /// Combines toggle program activation with streaming program activation and exposes both parts
    /// as properties.
    /// </summary>
    public interface IStreamingProgramAbsoluteToggleProgramActivationModifier : IAbsoluteToggleProgramActivationModifier
    {
        IAbsoluteToggleProgramActivationModifier AbsoluteToggleProgramActivationModifier { get; }

        IStreamingProgramActivationModifier StreamingProgramActivationModifier { get; }
    }

    /// <summary>
    /// Combines startup toggle activation with streaming program activation and exposes both parts
    /// as properties.
    /// </summary>
    public interface IStreamingProgramStartupToggleProgramActivationModifier : IStartupToggleProgramActivationModifier
    {
        IStartupToggleProgramActivationModifier StartupToggleProgramActivationModifier { get; }

        IStreamingProgramActivationModifier StreamingProgramActivationModifier { get; }
    }

    /// <summary>
    /// Sends a phone call action for the stream described by StreamDescriptor and returns a bool as
    /// the result.
    /// </summary>
    public interface IStreamingPhoneProgramActionModifier : IProgramModifier
    {
        IStreamDescriptor StreamDescriptor { get; }

        Task<bool> TrySendPhoneCallAction(PhoneStreamCallAction phoneStreamCallAction);
    }

    /// <summary>
    /// Combines startup toggle activation with the phone action modifier and exposes both parts as
    /// properties.
    /// </summary>
    public interface IStreamingPhoneProgramStartupToggleProgramActivationModifier : IStartupToggleProgramActivationModifier
    {
        IStartupToggleProgramActivationModifier StartupToggleProgramActivationModifier { get; }

        IStreamingPhoneProgramActionModifier StreamingPhoneProgramActionModifier { get; }
    }

    /// <summary>
    /// Pauses and resumes the streaming program for the stream described by StreamDescriptor.
    /// </summary>
    public interface IStreamingProgramPauseModifier : IProgramModifier
    {
        IStreamDescriptor StreamDescriptor { get; }

        Task PauseStreamingProgramAsync();

        Task ResumeStreamingProgramAsync();
    }

    /// <summary>
    /// Adds no members; it is the default variant of the pause modifier.
    /// </summary>
    public interface IStreamingProgramDefaultPauseModifier : IStreamingProgramPauseModifier
    {
    }

    /// <summary>
    /// Adds no members; it is the phone variant of the pause modifier.
    /// </summary>
    public interface IStreamingPhoneProgramPauseModifier : IStreamingProgramPauseModifier
    {
    }

    /// <remarks>
    /// Derives from the internal interface, so that a program asking for the internal interface
    /// finds this modifier's factory and null instance.
    /// </remarks>
    public interface IStreamingProgramVolumeModifier : Internal.IStreamingProgramVolumeModifierInternal
    {
        /// <summary>
        /// The stream whose volume this modifier adjusts; each TryAdjust call moves the volume one
        /// way and returns a bool as the result.
        /// </summary>
        IStreamDescriptor StreamDescriptor { get; }

        Task<bool> TryAdjustVolumeDown();

        Task<bool> TryAdjustVolumeUp();
    }
}
