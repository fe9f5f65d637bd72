using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Communication;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ProductCatalog.Streamer;
using System.Runtime.Serialization;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Communication
{
    /// <summary>
    /// Data Transfer type, implementation of <see cref="IDuringCallFunctionDescription"/>.
    /// </summary>
    [DataContract]
    public sealed class DuringCallFunctionDescription : IDuringCallFunctionDescription
    {
        #region Ctor

        // For deserialization only
        private DuringCallFunctionDescription()
        {
            // Nothing to do here
        }

        #endregion

        #region IDuringCallFunctionDescription members

        /// <see cref="IDuringCallFunctionDescription.DuringCallFunction"/>
        [DataMember(IsRequired = true, Order = 0)]
        public DuringCallFunction DuringCallFunction { get; private set; }

        /// <see cref="IDuringCallFunctionDescription.StreamerButton"/>
        [DataMember(IsRequired = true, Order = 1)]
        public StreamerButton StreamerButton { get; private set; }

        #endregion
    }
}
