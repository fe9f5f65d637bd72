using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using System;

namespace Norlebex.MobileApps.Model.Fitting
{
    /// <summary>
    /// A class that implements the <see cref="IFittingDescription"/> interface.
    /// </summary>
    public class FittingDescription : IFittingDescription
    {
        #region Members
        private readonly string _fittingSoftwareName;
        private readonly Version _fittingSoftwareVersion;
        private readonly DateTime _timestamp;
        private readonly Sides _fittingSides;
        private readonly HiAssignmentType _hiAssignmentType;
        #endregion

        #region Constructors
        
        /// <summary>
        /// Initializes a new instance of the <see cref="FittingDescription"/> class.
        /// </summary>
        /// <param name="fittingSoftwareName">Name of the fitting software.</param>
        /// <param name="fittingSoftwareVersion">The version of the fitting software.</param>
        /// <param name="timestamp">Timestamp of last fitting session.</param>
        /// <param name="fittingSides">affected sides.</param>
        /// <param name="hiAssignmentType"> The HI assignment type.</param>
        public FittingDescription(string fittingSoftwareName, Version fittingSoftwareVersion, DateTime timestamp, Sides fittingSides, HiAssignmentType hiAssignmentType)
        {
            // The name must not be null. An empty name is still accepted.
            _fittingSoftwareName = Guard.ArgumentNotNull(fittingSoftwareName, nameof(fittingSoftwareName));
            // The version must not be null.
            _fittingSoftwareVersion = Guard.ArgumentNotNull(fittingSoftwareVersion, nameof(fittingSoftwareVersion));
            // The timestamp is stored as given. Its kind and range are not checked.
            _timestamp = timestamp;
            // Sides is stored without validation, unlike the assignment type, so any value,
            // including combinations, is accepted.
            _fittingSides = fittingSides;
            // The HI assignment type must be a defined enum value, so the constructor rejects
            // out-of-range casts.
            _hiAssignmentType = Guard.ArgumentIsDefined(hiAssignmentType, nameof(hiAssignmentType));
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the fitting software name.
        /// </summary>
        /// <value>
        /// The fitting software name.
        /// </value>
        public string FittingSoftwareName
        {
            get { return _fittingSoftwareName; }
        }

        /// <summary>
        /// Gets the fitting software version.
        /// </summary>
        /// <value>
        /// The fitting software version.
        /// </value>
        public Version FittingSoftwareVersion
        {
            get { return _fittingSoftwareVersion; }
        }

        /// <summary>
        /// Gets the timestamp.
        /// </summary>
        /// <value>
        /// The timestamp.
        /// </value>
        public DateTime Timestamp
        {
            get { return _timestamp; }
        }

        /// <summary>
        /// Gets the fittingSides.
        /// </summary>
        public Sides FittingSides
        {
            get { return _fittingSides; }
        }

        /// <summary>
        /// Gets the HI assignment type.
        /// </summary>
        public HiAssignmentType HiAssignmentType
        {
            get { return _hiAssignmentType; }
        }
        #endregion
    }
}
