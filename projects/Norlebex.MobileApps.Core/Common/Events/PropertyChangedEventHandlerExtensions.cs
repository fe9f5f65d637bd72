using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Norlebex.MobileApps.Core.Threading;

namespace Norlebex.MobileApps.Core.Common.Events
{
    public static class PropertyChangedEventHandlerExtensions
    {
        /// <summary>
        /// Change <paramref name="field"/> to <paramref name="fieldValue"/> and notify if <paramref name="field"/> <c>not equals</c> <paramref name="fieldValue"/>
        /// </summary>
        [DebuggerStepThrough]
        public static bool ChangeAndNotify<TField>(this PropertyChangedEventHandler handler, ref TField field, TField fieldValue, object sender, [CallerMemberName] string propertyName = "")
        {
            // Assign first, then notify, so handlers reading the property see the new value.
            if (Equals(field, fieldValue)) return false;
            field = fieldValue;
            handler.Notify(sender, propertyName);
            return true;
        }

        /// <summary>
        /// Change <paramref name="field"/>[<paramref name="key"/>] to <paramref name="newValue"/> and notify if <paramref name="field"/> <c>not equals</c> <paramref name="newValue"/>
        /// </summary>
        [DebuggerStepThrough]
        public static bool ChangeAndNotify<TKey, TValue>(this PropertyChangedEventHandler handler, IDictionary<TKey, TValue> field, TKey key, TValue newValue, object sender, string propertyName)
        {
            // Reading field[key] through the dictionary indexer requires the key to exist already;
            // this overload updates an existing entry only.
            if (Equals(field[key], newValue)) return false;
            field[key] = newValue;
            handler.Notify(sender, propertyName);
            return true;
        }

        [DebuggerStepThrough]
        public static void Notify(this PropertyChangedEventHandler handler, object sender, string propertyName)
        {
            if (handler == null) return;
            // The event args are created inside the dispatched delegate, so each notification gets
            // its own instance on the main thread.
            MainThreadDispatcher.Invoke(() => handler(sender, new PropertyChangedEventArgs(propertyName)));
        }
    }
}
