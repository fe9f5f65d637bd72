using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Communication;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ProductCatalog.Streamer;
using System.Runtime.Serialization;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Communication
{
    /// <summary>
    /// Data Transfer type, implementation of <see cref="IDialingFunctionDescription"/>.
    /// </summary>
    [DataContract]
    public sealed class DialingFunctionDescription : IDialingFunctionDescription
    {
        #region Ctor

        // For deserialization only
        private DialingFunctionDescription()
        {
            // Nothing to do here
        }

        #endregion

        #region IDialingFunctionDescription members

        /// <see cref="IDialingFunctionDescription.DialingFunction"/>
        [DataMember(IsRequired = true, Order = 0)]
        public DialingFunction DialingFunction { get; private set; }

        /// <see cref="IDialingFunctionDescription.StreamerButton"/>
        [DataMember(IsRequired = true, Order = 1)]
        public StreamerButton StreamerButton { get; private set; }

        #endregion
    }
}
