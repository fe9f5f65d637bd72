/*
 * Writes an object of a class type to a stream and reads one back.
 */
using System.IO;

namespace Norlebex.MobileApps.FittingSerialization.Core.Serialization
{
    public interface ISerializerCore
    {
        void Serialize<T>(Stream destination, T instance) where T : class;
        T Deserialize<T>(Stream source) where T : class;
    }
}
