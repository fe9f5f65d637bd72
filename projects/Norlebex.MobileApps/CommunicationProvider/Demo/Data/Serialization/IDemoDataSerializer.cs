using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization
{
   /// <summary>
   /// Converts demo data to and from XML, reporting failure through the return value rather than by
   /// exception.
   /// </summary>
   public interface IDemoDataSerializer
   {
      #region Methods

      /// <summary>
      ///    Serializes the specified data.
      /// </summary>
      /// <typeparam name="TData">The type of the data.</typeparam>
      /// <param name="data">The data.</param>
      /// <param name="xml">The XML string.</param>
      /// <returns><c>true</c> if the data was serialized; otherwise, <c>false</c>.</returns>
      bool TrySerialize<TData>(TData data, out string xml) where TData : ISerializableDemoData; 
      /// <summary>
      ///    Deserializes the data from xml string.
      /// </summary>
      /// <typeparam name="TData">The type of the data.</typeparam>
      /// <param name="xml">The XML string.</param>
      /// <param name="data">The deserialized data.</param>
      /// <returns><c>true</c> if the data was deserialized; otherwise, <c>false</c>.</returns>
      bool TryDeserialize<TData>(string xml, out TData data) where TData : ISerializableDemoData; 
      #endregion
   }
}
