/*
 * Pairs a deserialized fitting blob with the Guid it was stored under. When built with the
 * parameterless constructor, it stands for no data, with a default Guid and a null blob. The side
 * configurations are converted to model objects on first read and cached. The fitting
 * configuration is converted again on every read.
 */
using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.FittingSerialization.Data;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions;
using IBlob = Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IRcAppBlob;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting
{
    public sealed class RcAppBlobContainer
    {
        private readonly Guid _guid;
        private readonly IBlob _blob;
        private readonly bool _isEmpty;

        /// <summary>
        /// Filled on the first read of HiFittingConfigurations and returned unchanged on every
        /// later read.
        /// </summary>
        private ISideCollection<IHiFittingConfiguration> _fittingConfigurations = null;


        public RcAppBlobContainer()
        {
            _isEmpty = true;
        }

        public RcAppBlobContainer(Guid guid, IBlob blob)
        {
            _guid = guid;
            _blob = Guard.ArgumentNotNull(blob, "blob");
            _isEmpty = false;
        }

        public bool MatchesGuid(Guid other)
        {
            // An empty container matches nothing, not even Guid.Empty, which is the value its own
            // _guid holds.
            if (this.IsEmpty)
                return false;
            else
                return other.CompareTo(_guid) == 0;
        }

        public bool IsEmpty
        {
            get { return _isEmpty; }
        }

        public Guid Guid
        {
            get { return _guid; }
        }

        public IBlob Blob
        {
            get { return _blob; }
        }

        public ISideCollection<IHiFittingConfiguration> HiFittingConfigurations
        {
            get
            {
                // A blob with neither side throws instead of giving an empty collection. A single
                // missing side becomes a null entry in the collection.
                if (_blob.HiFittingConfigurations.ItemLeft == null && _blob.HiFittingConfigurations.ItemRight == null)
                    throw new FittingProviderException("RcApp Blob has no HiFittingConfigurations");

                return _fittingConfigurations ?? (_fittingConfigurations = new SideCollection<IHiFittingConfiguration>(_blob.HiFittingConfigurations.ItemLeft == null ? null : _blob.HiFittingConfigurations.ItemLeft.GetDataTransferObject(), _blob.HiFittingConfigurations.ItemRight == null ? null : _blob.HiFittingConfigurations.ItemRight.GetDataTransferObject()));            
            }
        }

        public IFittingConfiguration FittingConfiguration
        {
            // Not cached: each read runs the conversion again, so two reads can return different
            // objects.
            get { return _blob.FittingConfiguration.GetDataTransferObject(); }
        }
    }
}
