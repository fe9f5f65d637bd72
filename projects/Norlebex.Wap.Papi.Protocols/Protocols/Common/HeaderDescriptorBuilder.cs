using System.Globalization;
using System.Text;

namespace Norlebex.Wap.Papi.Protocols.Common
{
    /// <summary>
    /// Allows building a simple string with field values of a header via a fluent interface.
    /// </summary>
    public partial class HeaderDescriptorBuilder
    {
        /// <summary>
        /// Adds a header field to the descriptor.
        /// </summary>
        /// <param name="name">Name of the header field.</param>
        /// <param name="value">Value of the header field.</param>
        public HeaderDescriptorBuilder Add(string name, object value)
        {
            // A separator goes before every field except the first, giving output such as "a=1,
            // b=2".
            if (_sb.Length != 0)
            {
                _sb.Append(", ");
            }

            // Invariant culture keeps numbers formatted the same on every locale; a null value
            // prints as "<null>".
            _sb.AppendFormat(CultureInfo.InvariantCulture, "{0}={1}", name, value ?? "<null>");
            return this;
        }


        /// <inheritdoc/>
        public override string ToString()
        {
            return _sb.ToString();
        }


        readonly StringBuilder _sb = new StringBuilder();
    }
}
