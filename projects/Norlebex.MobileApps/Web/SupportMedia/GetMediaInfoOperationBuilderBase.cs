namespace Norlebex.MobileApps.Web.SupportMedia
{
    using Common;
    using Configuration;
    using Core;
    using Model.Common;
    using Serialization.Extensions;

    /// <summary>
    /// Base implementation of a builder for the <see cref="GetMediaInfoOperation"/> class.
    /// </summary>
    public abstract class GetMediaInfoOperationBuilderBase : WebOperationBuilderBase, IGetMediaInfoOperationBuilder
    {
        private readonly IGetMediaInfoOperationFactory _operationFactory;

        /// <summary>
        /// This operation name is relative to the base URI from the web service configuration.
        /// </summary>
        private const string OperationNameBackingField = "list";

        private const string HiidParameterKey = "hiid";
        private const string BrandParameterKey = "brand";
        private const string PrivateLabelKey = "plid";

        /// <summary>
        /// Gets the brand to include in the request
        /// </summary>
        protected abstract string Brand { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetMediaInfoOperationBuilderBase"/> class.
        /// </summary>
        /// <param name="webServiceConfigurationProvider">The web service configuration provider.</param>
        /// <param name="operationFactory">The operation factory.</param>
        protected GetMediaInfoOperationBuilderBase(IWebServiceConfigurationProvider webServiceConfigurationProvider, IGetMediaInfoOperationFactory operationFactory)
            : base(webServiceConfigurationProvider)
        {
            _operationFactory = Guard.ArgumentNotNull(operationFactory, "operationFactory");
        }

        /// <summary>
        /// Builds a get media info web operation
        /// </summary>
        /// <returns>The <see cref="IGetMediaInfoOperation"/> instance</returns>
        public IGetMediaInfoOperation Build()
        {
            // The brand is added only at build time. This lets the derived class supply it, and
            // ClearValues on the client property cannot leave it out. It must come before
            // LogParameters and GetRequestUri so that it is logged and included in the URI.
            AddBrand();
            LogParameters();

            return _operationFactory.CreateGetMediaInfoOperation(GetRequestUri());
        }

        /// <summary>
        /// Sets the hiid for which to retrieve media info
        /// </summary>
        /// <param name="hiid">The hiid</param>
        /// <returns>The <see cref="IGetMediaInfoOperationBuilder"/> instance</returns>
        public IGetMediaInfoOperationBuilder WithHiid(string hiid)
        {
            // The query key doubles as the argument name reported by the guard.
            Guard.ArgumentNotNull(hiid, HiidParameterKey);

            AddParameter(HiidParameterKey, hiid);

            return this;
        }

        /// <summary>
        /// Sets the private label for which to retrieve media info
        /// </summary>
        /// <param name="privateLabel">The private label</param>
        /// <returns>The <see cref="IGetMediaInfoOperationBuilder"/> instance</returns>
        public IGetMediaInfoOperationBuilder WithPrivateLabel(PrivateLabel privateLabel)
        {
            // Only defined enum values pass. The value goes on the query as its data transfer
            // form, not as the enum name.
            Guard.ArgumentIsDefined(privateLabel, "privateLabel");

            AddParameter(PrivateLabelKey, privateLabel.ToDataTransferObject());

            return this;
        }

        /// <summary>
        /// Gets the operation name relative to the base URI.
        /// </summary>
        /// <value>The name relative to base URI.</value>
        protected override string OperationName
        {
            get
            {
                return OperationNameBackingField;
            }
        }

        /// <summary>
        /// If the derived class returns a null brand, the value is passed to AddParameter
        /// unchanged.
        /// </summary>
        private void AddBrand()
        {
            AddParameter(BrandParameterKey, Brand);
        }
    }
}
