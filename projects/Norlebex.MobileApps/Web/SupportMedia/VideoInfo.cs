namespace Norlebex.MobileApps.Web.SupportMedia
{
    using System;
    using System.ComponentModel;
    using Core;
    using Core.Common.Events;
    using Model.Common;

    /// <summary>
    /// Implementation of the <see cref="IVideoInfo"/> interface.
    /// </summary>
    public sealed class VideoInfo : IVideoInfoInternal
    {
        private readonly Uri _videoUri;
        private readonly InstructionType _instructionType;
        private readonly Guid _thumbnailImageId;
        private readonly DateTime _timestamp;
        private readonly string _defaultDescription;
        private readonly string _defaultTitle;
        private readonly TimeSpan _duration;
        private readonly int _fileSize;
        private readonly int _height;
        private readonly int _width;

        private bool _hasThumbnail;
        /// <summary>
        /// This starts as an empty array, so ThumbnailData is never null before the first update.
        /// </summary>
        private byte[] _thumbnailData = new byte[0];

        /// <summary>
        /// Initializes a new instance of the <see cref="VideoInfo"/> class.
        /// </summary>
        /// <param name="url">The Video Url.</param>
        /// <param name="instructionType">The Instruction Type</param>
        /// <param name="thumbnailImageId">The Thumbnail Image Id.</param>
        /// <param name="timestamp">The timestamp.</param>
        /// <param name="defaultDescription">The Default Description.</param>
        /// <param name="defaultTitle">The Default Title.</param>
        /// <param name="duration">The Duration time of the video</param>
        /// <param name="fileSize">The file size of the file</param>
        /// <param name="height">The height</param>
        /// <param name="width">The width</param>
        public VideoInfo(string url, InstructionType instructionType, Guid thumbnailImageId, DateTime timestamp, string defaultDescription, string defaultTitle, TimeSpan duration, int fileSize, int height, int width)
        {
            // The url must be absolute. The Uri constructor throws UriFormatException for relative
            // or malformed text.
            _videoUri = new Uri(Guard.ArgumentNotNull(url, "url"));
            // Only defined InstructionType values are accepted. The remaining values are stored
            // without checks.
            _instructionType = Guard.ArgumentIsDefined(instructionType, "instructionType");
            _thumbnailImageId = thumbnailImageId;
            _timestamp = timestamp;
            _defaultDescription = defaultDescription;
            _defaultTitle = defaultTitle;
            _duration = duration;
            _fileSize = fileSize;
            _height = height;
            _width = width;
        }

        /// <summary>
        /// Gets the support video uri
        /// </summary>
        /// <value>
        /// The video URI.
        /// </value>
        public Uri VideoUri { get { return _videoUri; } }

        /// <summary>
        /// Gets the corresopnding instruction type
        /// </summary>
        /// <value>
        /// The instruction type.
        /// </value>
        public InstructionType InstructionType
        {
            get { return _instructionType; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has thumbnail.
        /// </summary>
        public bool HasThumbnail
        {
            get { return _hasThumbnail; }
            set
            {
                // The change goes through the PropertyChanged helper, so bound views are told that
                // the thumbnail now exists.
                PropertyChanged.ChangeAndNotify(ref _hasThumbnail, value, this);
            }
        }

        /// <summary>
        /// Gets the thumbnail data.
        /// </summary>
        /// <value>
        /// The thumbnail data.
        /// </value>
        public byte[] ThumbnailData
        {
            get { return _thumbnailData; }
            private set
            {
                // The setter is private, so the data changes only through
                // UpdateThumbnailImageData.
                PropertyChanged.ChangeAndNotify(ref _thumbnailData, value, this);
            }
        }

        /// <summary>
        /// Gets the timestamp of the media file
        /// </summary>
        /// <value>
        /// The timestamp of the media file
        /// </value>
        public DateTime Timestamp { get { return _timestamp; } }

        /// <summary>
        /// Gets the default description.
        /// </summary>
        /// <value>
        /// The default description.
        /// </value>
        public string DefaultDescription { get { return _defaultDescription; } }

        /// <summary>
        /// Gets the default title.
        /// </summary>
        /// <value>
        /// The default title.
        /// </value>
        public string DefaultTitle { get { return _defaultTitle; } }

        /// <summary>
        /// Gets the duration time of the video.
        /// </summary>
        /// <value>
        /// The duration time of the video.
        /// </value>
        public TimeSpan Duration { get { return _duration; } }

        /// <summary>
        /// Gets the size of the file.
        /// </summary>
        /// <value>
        /// The size of the file.
        /// </value>
        public int FileSize { get { return _fileSize; } }

        /// <summary>
        /// Gets the height of the video.
        /// </summary>
        /// <value>
        /// The height.
        /// </value>
        public int Height { get { return _height; } }

        /// <summary>
        /// Gets the width of the video.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        public int Width { get { return _width; } }

        /// <summary>
        /// Gets the ID of the thumbnail image.
        /// </summary>
        /// <value>
        /// The thumbnail image ID.
        /// </value>
        public Guid ThumbnailImageId { get { return _thumbnailImageId; } }

        /// <summary>
        /// Update the thumbnail image data.
        /// </summary>
        /// <param name="data">The image data as byte array.</param>
        public void UpdateThumbnailImageData(byte[] data)
        {
            // The data is set before HasThumbnail becomes true. A listener reacting to
            // HasThumbnail then reads the new bytes, not the old or empty array.
            ThumbnailData = data;
            HasThumbnail = true;
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
