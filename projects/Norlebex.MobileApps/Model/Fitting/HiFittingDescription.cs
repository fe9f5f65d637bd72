/*
 * Holds one fitting description: a side, an HiType string, a version, a private label, and three
 * sequences for toggle programs, streaming programs and global features. The public constructor
 * runs each reference argument and the label through Guard before storing it, and all members are
 * getters over readonly fields set once at construction. A private constructor builds the shared
 * NullInstance with an empty type string, version 0.0 and empty sequences, so callers can hand out
 * a valid empty description instead of null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.Model.Fitting
{
    public class HiFittingDescription : IHiFittingDescription
    {
        /// <summary>
        /// Assigned exactly once, in the static constructor; every read of NullInstance returns
        /// this same object.
        /// </summary>
        private static readonly IHiFittingDescription NullInstanceBackingField;
        private readonly Side _side;
        private readonly String _hiType;
        private readonly Version _hiVersion;
        private readonly PrivateLabel _privateLabel;
        private readonly IEnumerable<IFittedToggleProgram> _fittedTogglePrograms;
        private readonly IEnumerable<IFittedStreamingProgram> _fittedStreamingPrograms;
        private readonly IEnumerable<IHiFeature> _globalFeatures;

        static HiFittingDescription()
        {
            // Running this in the static constructor guarantees the shared empty instance exists
            // before any static member of the class is used.
            NullInstanceBackingField = new HiFittingDescription();
        }

        public HiFittingDescription(Side side, String hiType, Version hiVersion, PrivateLabel privateLabel, 
            IEnumerable<IFittedToggleProgram> fittedTogglePrograms, IEnumerable<IFittedStreamingProgram> fittedStreamingPrograms, 
            IEnumerable<IHiFeature> globalFeatures)
        {
            _hiType = Guard.ArgumentNotNull(hiType, "hiType");
            _hiVersion = Guard.ArgumentNotNull(hiVersion, "hiVersion");
            _privateLabel = Guard.ArgumentIsDefined(privateLabel, "privateLabel");
            _fittedTogglePrograms = Guard.ArgumentNotNull(fittedTogglePrograms, "fittedTogglePrograms");
            _fittedStreamingPrograms = Guard.ArgumentNotNull(fittedStreamingPrograms, "fittedStreamingPrograms");
            _globalFeatures = Guard.ArgumentNotNull(globalFeatures, "globalFeatures");
            // Unlike the other arguments, side is assigned without a Guard call, so whatever value
            // is passed is kept.
            _side = side;
        }

        /// <summary>
        /// Called only from the static constructor. _side is not assigned here, so the empty
        /// instance keeps the default value of Side.
        /// </summary>
        private HiFittingDescription()
        {
            _hiType = String.Empty;
            _hiVersion = new Version(0, 0);
            _privateLabel = PrivateLabel.Elroto;
            _fittedTogglePrograms = Enumerable.Empty<IFittedToggleProgram>();
            _fittedStreamingPrograms = Enumerable.Empty<IFittedStreamingProgram>();
            _globalFeatures = Enumerable.Empty<IHiFeature>();
        }

        #region IHiFittingDescription Members

        public static IHiFittingDescription NullInstance
        {
            get { return NullInstanceBackingField; }
        }

        public Side Side
        {
            get { return _side; }
        }

        public String HiType
        {
            get { return _hiType; }
        }

        public Version HiVersion
        {
            get { return _hiVersion; }
        }

        public PrivateLabel PrivateLabel
        {
            get { return _privateLabel; }
        }

        public IEnumerable<IFittedToggleProgram> TogglePrograms
        {
            get { return _fittedTogglePrograms; }
        }

        public IEnumerable<IFittedStreamingProgram> StreamingPrograms
        {
            get { return _fittedStreamingPrograms; }
        }

        public IEnumerable<IHiFeature> GlobalFeatures
        {
            get { return _globalFeatures; }
        }

        #endregion
    }
}
