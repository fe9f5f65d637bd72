/*
 * Read-only data about one support video, with getters only. The thumbnail appears twice: as the
 * HasThumbnail flag and as the ThumbnailData bytes.
 */
using System;

namespace Norlebex.MobileApps.Web.SupportMedia
{
    public interface IVideoInfo
    {
        Uri VideoUri { get; }

        InstructionType InstructionType { get; }

        bool HasThumbnail { get; }

        byte[] ThumbnailData { get; }

        DateTime Timestamp { get; }

        string DefaultDescription { get; }

        string DefaultTitle { get; }

        TimeSpan Duration { get; }

        int FileSize { get; }

        int Height { get; }

        int Width { get; }
    }
}
