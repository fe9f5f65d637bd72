/*
 * Pairs a deserialized blob with its guid, or represents the absence of fitting data when built
 * with no arguments. The empty form leaves the blob null, so the blob-backed properties require
 * IsEmpty to be false, which FittingProvider checks before reading them. Hi fitting configurations
 * are converted to model objects on first access and cached, while the fitting configuration is
 * converted anew on every read.
 */
using System;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting
{
    public sealed class RcAppBlobContainer
    {
        private readonly Guid _guid;
        private readonly IRcAppBlob _blob;
        private readonly bool _isEmpty;

        private ISideCollection<IHiFittingConfiguration> _fittingConfigurations;

        public RcAppBlobContainer()
        {
            _isEmpty = true;
        }

        public RcAppBlobContainer(Guid guid, IRcAppBlob blob)
        {
            _guid = guid;
            _blob = Guard.ArgumentNotNull(blob, "blob");
            _isEmpty = false;
        }

        public bool MatchesGuid(Guid other)
        {
            if (IsEmpty)
                return false;

            return other.CompareTo(_guid) == 0;
        }

        public bool IsEmpty { get { return _isEmpty; } }

        public Guid Guid { get { return _guid; } }

        public IRcAppBlob Blob { get { return _blob; } }

        public ISideCollection<IHiFittingConfiguration> HiFittingConfigurations
        {
            get
            {
                // Throws when neither side has a configuration; when only one side is present, the
                // other side's entry in the collection is null.
                if (Blob.HiFittingConfigurations.ItemLeft == null && Blob.HiFittingConfigurations.ItemRight == null)
                    throw new FittingProviderException("RcApp Blob has no HiFittingConfigurations");

                // The converted collection is built once and reused, so later reads return the
                // same instance.
                return _fittingConfigurations ?? 
                    (_fittingConfigurations = new SideCollection<IHiFittingConfiguration>(
                        Blob.HiFittingConfigurations.ItemLeft == null ? null : Blob.HiFittingConfigurations.ItemLeft.GetDataTransferObject(),
                        Blob.HiFittingConfigurations.ItemRight == null ? null : Blob.HiFittingConfigurations.ItemRight.GetDataTransferObject())
                    );
            }
        }

        public IFittingConfiguration FittingConfiguration
        {
            get { return Blob.FittingConfiguration.GetDataTransferObject(); }
        }
    }
}
