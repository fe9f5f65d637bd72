namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting
{
    using System;
    using System.Collections.Generic;

    using Norlebex.MobileApps.CommunicationProvider.Fitting;
    using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Model.Common;

    /// <summary>
    /// Read-only object with information about the fitted Hi.
    /// </summary>
    public sealed class HiFittingConfiguration : IHiFittingConfiguration
    {
        #region Fields

        /// <summary>
        /// The sequences are stored as given and never copied here, so a caller that passes a lazy
        /// query gets it re-run on every read of the property.
        /// </summary>
        private readonly IEnumerable<IFittedToggleProgram> _togglePrograms;
        private readonly IEnumerable<IFittedStreamingProgram> _streamingPrograms;
        private readonly IEnumerable<IHiFeature> _globalFeatures;
        private readonly Side _side;
        private readonly string _hiType;
        private readonly Version _hiVersion;
        private readonly PrivateLabel _privateLabel;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HiFittingConfiguration"/> class.
        /// </summary>
        /// <param name="side">Side of hearing instrument.</param>
        /// <param name="togglePrograms">Toggle programs.</param>
        /// <param name="streamingPrograms">Streaming programs.</param>
        /// <param name="globalFeatures">Global features.</param>
        /// <param name="hiVersion">The version of the Hi.</param>
        /// <param name="hiType">HiType of the fitted Hi.</param>
        /// <param name="privateLabel">PrivateLabel of the fitted Hi.</param>
        public HiFittingConfiguration(Side side, IEnumerable<IFittedToggleProgram> togglePrograms, IEnumerable<IFittedStreamingProgram> streamingPrograms, IEnumerable<IHiFeature> globalFeatures, Version hiVersion, string hiType, PrivateLabel privateLabel)
        {
            // Every argument is checked before any field is stored; a failing check throws and no
            // partly built object is returned.
            _side = Guard.ArgumentIsDefined(side, "side");
            // An empty sequence passes this check; only null is rejected, so callers pass an empty
            // sequence when the source has none.
            _togglePrograms = Guard.ArgumentNotNull(togglePrograms, "togglePrograms");
            _streamingPrograms = Guard.ArgumentNotNull(streamingPrograms, "streamingPrograms");
            _globalFeatures = Guard.ArgumentNotNull(globalFeatures, "globalFeatures");
            // The version and type string are kept as the same references that were passed in.
            _hiVersion = Guard.ArgumentNotNull(hiVersion, "hiVersion");
            _hiType = Guard.ArgumentNotNull(hiType, "hiType");
            // The label must be a defined enum member, so an out-of-range cast value is rejected
            // here.
            _privateLabel = Guard.ArgumentIsDefined(privateLabel, "privateLabel");
        }

        #endregion

        #region IHiFittingConfiguration Members

        /// <summary>
        /// Gets the toggle programs.
        /// </summary>
        /// <value>
        /// The toggle programs.
        /// </value>
        public IEnumerable<IFittedToggleProgram> TogglePrograms
        {
            // Returns the stored sequence itself; enumerating it again sees whatever the caller's
            // collection holds at that time.
            get { return _togglePrograms; }
        }

        /// <summary>
        /// Gets the streaming programs.
        /// </summary>
        /// <value>
        /// The streaming programs.
        /// </value>
        public IEnumerable<IFittedStreamingProgram> StreamingPrograms
        {
            get { return _streamingPrograms; }
        }

        /// <summary>
        /// Gets the global features.
        /// </summary>
        /// <value>
        /// The global features.
        /// </value>
        public IEnumerable<IHiFeature> GlobalFeatures
        {
            get { return _globalFeatures; }
        }

        /// <summary>
        /// Gets the Side of the Hi.
        /// </summary>
        public Side Side
        {
            get { return _side; }
        }

        /// <summary>
        /// Gets the HiType of the Hi.
        /// </summary>
        public string HiType
        {
            get { return _hiType; }
        }

        /// <summary>
        /// Gets the version of the Hi.
        /// </summary>
        public Version HiVersion
        {
            get { return _hiVersion; }
        }

        /// <summary>
        /// Gets the PrivateLabel of the Hi.
        /// </summary>
        public PrivateLabel PrivateLabel
        {
            get { return _privateLabel; }
        }

        #endregion
    }
}
