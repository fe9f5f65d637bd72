/*
 * Maps program icon ids, stream types and zoom positions onto image state groups held by one
 * injected icon collection. Each GetIcon overload is a stateless switch that reads a single
 * property of that collection, so it returns whatever instances the collection hands out and
 * creates none itself. Any value without its own case, including an undefined enum value, falls
 * through to the collection's Unknown group, which GetDefaultIcon also returns. The zoom overload
 * currently yields Unknown for every position.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.Streaming;
using Norlebex.MobileApps.UserInterface.Controls;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramIcons;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramIcons
{
    /// <summary>Selects program icons for available items.</summary>
    public sealed class ProgramIconSelector : IProgramIconSelector
    {
        /// <summary>
        /// The only state. It is assigned once in the constructor, and every GetIcon overload reads
        /// from it.
        /// </summary>
        readonly IProgramIconCollection _programIconCollection;

        /// <summary>
        /// Creates new icon selector.
        /// </summary>
        /// <param name="programIconCollection">A program icon collection.</param>
        public ProgramIconSelector(IProgramIconCollection programIconCollection)
        {
            _programIconCollection = Guard.ArgumentNotNull(programIconCollection, "programIconCollection");
        }

        /// <summary>
        /// Gets icon for <see cref="ProgramIconId "/>
        /// </summary>
        /// <param name="iconId">Icon id</param>
        /// <returns>Image state group for program icon</returns>
        public IImageStateGroup GetIcon(ProgramIconId iconId)
        {
            // Several ids share a group. For example, ProgramIconId.Ambient returns the same
            // AcousticTelephone group, and Both returns CarPlane. Changing one of those collection
            // properties therefore changes the icon for both ids.
            switch (iconId)
            {
                // None and Unknown both resolve to the Unknown group, the same result as the
                // default branch.
                case ProgramIconId.None:
                case ProgramIconId.Unknown:
                    return _programIconCollection.Unknown;
                case ProgramIconId.Automatic:
                    return _programIconCollection.Automatic;
                case ProgramIconId.Mute:
                    return _programIconCollection.Mute;
                case ProgramIconId.Program1:
                    return _programIconCollection.Program1;
                case ProgramIconId.Program2:
                    return _programIconCollection.Program2;
                case ProgramIconId.Program3:
                    return _programIconCollection.Program3;
                case ProgramIconId.Program4:
                    return _programIconCollection.Program4;
                case ProgramIconId.Worship:
                    return _programIconCollection.Worship;
                case ProgramIconId.Music:
                    return _programIconCollection.Music;
                case ProgramIconId.Noise:
                    return _programIconCollection.Noise;
                case ProgramIconId.ConversationInQuiet:
                    return _programIconCollection.ConversationInQuiet;
                case ProgramIconId.SmallGroupConversations:
                    return _programIconCollection.SmallGroupConversations;
                case ProgramIconId.ConversationInNoise:
                    return _programIconCollection.ConversationInNoise;
                case ProgramIconId.AcousticTelephone:
                case ProgramIconId.Ambient:
                    return _programIconCollection.AcousticTelephone;
                case ProgramIconId.CarPlane:
                case ProgramIconId.Both:
                    return _programIconCollection.CarPlane;
                case ProgramIconId.Quiet:
                    return _programIconCollection.Quiet;
                case ProgramIconId.LargeGroupConversations:
                    return _programIconCollection.LargeGroupConversations;
                case ProgramIconId.LoopSystem:
                    return _programIconCollection.LoopSystem;
                case ProgramIconId.DynamicAudioInput:
                    return _programIconCollection.DAI;
                case ProgramIconId.AutoMic:
                    return _programIconCollection.AutoMic;
                // TelevisionPhaseF reuses the uTv group, which GetIcon(StreamType) also returns
                // for StreamType.uTv.
                case ProgramIconId.TelevisionPhaseF:
                    return _programIconCollection.uTv;
                // Any id without a case here, including an integer cast to ProgramIconId outside
                // its named values, gets Unknown rather than an exception.
                default:
                    return _programIconCollection.Unknown;
            }
        }

        /// <summary>
        /// Gets icon for <see cref="StreamType"/>
        /// </summary>
        /// <param name="streamType">Stream type</param>
        /// <returns>Image state group for stream type</returns>
        public IImageStateGroup GetIcon(StreamType streamType)
        {
            // Only six stream types have their own icon. Every other stream type gets Unknown.
            switch (streamType)
            {
                case StreamType.A2db:
                    return _programIconCollection.A2db;
                case StreamType.Phone:
                    return _programIconCollection.Phone;
                case StreamType.AudioJack:
                    return _programIconCollection.AudioJack;
                case StreamType.EuroPlug:
                    return _programIconCollection.EuroPlug;
                case StreamType.uTv:
                    return _programIconCollection.uTv;
                case StreamType.uMic:
                    return _programIconCollection.uMic;
                // Covers named stream types without a case as well as undefined values.
                default:
                    return _programIconCollection.Unknown;
            }
        }

        /// <summary>
        /// Gets icon for <see cref="ZoomPosition"/>
        /// </summary>
        /// <param name="zoomPosition">Zoom position</param>
        /// <returns>Image state group for zoom position</returns>
        /// <remarks>
        /// Currently the icons for zoom positions have not yet been included into the PCLs.
        /// This method is only a placeholder that returns the "Unknown" icon.
        /// </remarks>
        public IImageStateGroup GetIcon(ZoomPosition zoomPosition)
        {
            // The named cases share the default branch, so every position, listed or not, returns
            // Unknown. To give a position its own icon, add a return under its case label.
            switch (zoomPosition)
            {
                case ZoomPosition.Narrow:
                case ZoomPosition.Normal:
                case ZoomPosition.Moderate:
                case ZoomPosition.Wide:
                case ZoomPosition.WideDirectional:
                default:
                    return _programIconCollection.Unknown;
            }
        }

        /// <summary>
        /// Gets the default icon.
        /// </summary>
        /// <returns>Default icon</returns>
        public IImageStateGroup GetDefaultIcon()
        {
            // Same group as the fallback of every GetIcon overload.
            return _programIconCollection.Unknown;
        }
    }
}
