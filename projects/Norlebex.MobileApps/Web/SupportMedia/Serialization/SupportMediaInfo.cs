namespace Norlebex.MobileApps.Web.SupportMedia.Serialization
{
    /// <summary>
    /// A serializable data class for Support medias
    /// </summary>
    public sealed class SupportMediaInfo
    {
        private string _instructionTypeId;
        private System.Guid _instructionTypeIdGuid;

        /// <summary>
        /// Media title
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Media description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Type of the media
        /// </summary>
        public int MediaType { get; set; }

        /// <summary>
        /// Id of the thumbnail in ECMS image system
        /// </summary>
        public string ThumbnailImageId { get; set; }

        /// <summary>
        /// Url to the support source
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Media width
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Media height
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// Duration of the media
        /// </summary>
        public int Duration { get; set; }

        /// <summary>
        /// Size of the media file
        /// </summary>
        public int FileSize { get; set; }

        /// <summary>
        /// The timestamp of the media file, users will be noified, if this entry has a different timestamp.
        /// </summary>
        public System.DateTime Timestamp { get; set; }

        /// <summary>
        /// Instruction type id
        /// </summary>
        public string InstructionTypeId
        {
            // This property is write-only and exists for deserialization. Callers read the parsed
            // value through InstructionTypeIdGuid.
            set
            {
                _instructionTypeId = value;
                // The text is parsed to a Guid on assignment. A null value throws
                // ArgumentNullException and malformed text throws FormatException, so one bad
                // entry fails deserialization of the whole list.
                _instructionTypeIdGuid = new System.Guid(_instructionTypeId);
            }
        }

        /// <summary>
        /// Instruction type id
        /// </summary>
        public System.Guid InstructionTypeIdGuid { get { return _instructionTypeIdGuid; } }
    }
}
