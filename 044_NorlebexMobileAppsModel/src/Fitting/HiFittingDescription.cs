/*
 * Holds an immutable description of one hearing instrument's fitting: its side, type string,
 * version and private label, plus the fitted toggle programs, streaming programs and global
 * features. Every field is readonly and set once in a constructor, and the properties only return
 * them. The public constructor passes the type, version, label and the three sequences through
 * Guard calls and stores what they return. A private parameterless constructor builds the shared
 * NullInstance with an empty type string, version 0.0, an Unknown label and empty sequences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.Model.Fitting
{
    public class HiFittingDescription : IHiFittingDescription
    {
        #region constants, fields, properties

        /// <summary>
        /// Created once by the private constructor during type initialisation. No field can change
        /// afterwards, so every caller of NullInstance can share this one object.
        /// </summary>
        private static readonly IHiFittingDescription NullInstanceBackingField = new HiFittingDescription();

        /// <summary>
        /// The private constructor never assigns this, so the null instance reports the default
        /// value of Side.
        /// </summary>
        private readonly Side _side;
        private readonly string _hiType;
        private readonly Version _hiVersion;
        private readonly PrivateLabel _privateLabel;
        /// <summary>
        /// The properties return the three sequence fields as stored. The null instance holds empty
        /// sequences here rather than null, so callers can enumerate them without checks.
        /// </summary>
        private readonly IEnumerable<IFittedToggleProgram> _fittedTogglePrograms;
        private readonly IEnumerable<IFittedStreamingProgram> _fittedStreamingPrograms;
        private readonly IEnumerable<IHiFeature> _globalFeatures;

        /// <summary>
        /// Always placed representation of any <see cref="IHiFittingDescription"/> if there is no other choice or the
        /// visitor pattern cannot be applied.
        /// </summary>
        /// <remarks>
        /// Because this class is immutable this instance can be reused without a problem. It follows the null pattern
        /// and is placed to avoid additional null-checks.
        /// </remarks>
        public static IHiFittingDescription NullInstance
        {
            get 
            {
                return NullInstanceBackingField;
            }
        }

        public Side Side
        {
            get
            {
                return _side;
            }
        }

        public string HiType
        {
            get
            {
                return _hiType;
            }
        }

        public Version HiVersion
        {
            get
            {
                return _hiVersion;
            }
        }

        public PrivateLabel PrivateLabel
        {
            get
            {
                return _privateLabel;
            }
        }

        public IEnumerable<IFittedToggleProgram> TogglePrograms
        {
            get
            {
                return _fittedTogglePrograms;
            }
        }

        public IEnumerable<IFittedStreamingProgram> StreamingPrograms
        {
            get
            {
                return _fittedStreamingPrograms;
            }
        }

        public IEnumerable<IHiFeature> GlobalFeatures
        {
            get
            {
                return _globalFeatures;
            }
        }

        #endregion
        
        #region construction and disposing

        /// <summary>
        /// Initializes a new instance of the <see cref="HiFittingDescription"/> class.
        /// </summary>
        public HiFittingDescription(
            Side side,
            string hiType,
            Version hiVersion,
            PrivateLabel privateLabel,
            IEnumerable<IFittedToggleProgram> fittedTogglePrograms,
            IEnumerable<IFittedStreamingProgram> fittedStreamingPrograms,
            IEnumerable<IHiFeature> globalFeatures)
        {
            // Each field stores the value returned by its Guard call. Side is assigned last and
            // goes through no Guard call.
            _hiType = Guard.ArgumentNotNull(hiType, "hiType");
            _hiVersion = Guard.ArgumentNotNull(hiVersion, "hiVersion");
            _privateLabel = Guard.ArgumentIsDefined(privateLabel, "privateLabel");
            _fittedTogglePrograms = Guard.ArgumentNotNull(fittedTogglePrograms, "fittedTogglePrograms");
            _fittedStreamingPrograms = Guard.ArgumentNotNull(fittedStreamingPrograms, "fittedStreamingPrograms");
            _globalFeatures = Guard.ArgumentNotNull(globalFeatures, "globalFeatures");

            _side = side;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HiFittingDescription"/> class.
        /// </summary>
        private HiFittingDescription()
        {
            _hiType = string.Empty;
            // An empty type string and version 0.0 keep HiType and HiVersion non-null on
            // NullInstance, in line with the null pattern of sparing callers null checks.
            _hiVersion = new Version(0, 0);
            _privateLabel = PrivateLabel.Unknown;
            _fittedTogglePrograms = Enumerable.Empty<IFittedToggleProgram>();
            _fittedStreamingPrograms = Enumerable.Empty<IFittedStreamingProgram>();
            _globalFeatures = Enumerable.Empty<IHiFeature>();
        }

        #endregion
    }
}
