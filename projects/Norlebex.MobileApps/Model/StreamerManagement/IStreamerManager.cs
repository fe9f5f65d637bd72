/*
 * Holds the current streamer and raises events when it is replaced and when streaming is enabled
 * or disabled.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Model.StreamerManagement
{
    public interface IStreamerManager
    {
        IStreamer CurrentStreamer { get; }

        event EventHandler<EventArgs<IStreamer>> CurrentStreamerChanged;

        event EventHandler StreamingEnabled;

        event EventHandler StreamingDisabled;
    }
}
