/*
 * Raises EventHandler events through MainThreadDispatcher, and pairs field updates with
 * notification so an event fires only when the stored value actually changes. The ChangeAndNotify
 * overloads compare, assign and then call Notify, returning whether anything changed.
 */
using System;
using System.Diagnostics;
using Norlebex.MobileApps.Core.Threading;

namespace Norlebex.MobileApps.Core.Common.Events
{
    public static partial class EventHandlerExtensions
    {
        [DebuggerStepThrough]
        public static void Notify(this EventHandler handler, object sender, EventArgs args)
        {
            // A null delegate means no subscribers, so nothing is dispatched; the handler is a
            // parameter, so later subscription changes do not affect this call.
            if (handler == null) return;
            MainThreadDispatcher.Invoke(() => handler(sender, args));
        }

        [DebuggerStepThrough]
        public static void Notify<TArgument>(this EventHandler<TArgument> handler, object sender, TArgument args) where TArgument : EventArgs
        {
            if (handler == null) return;
            MainThreadDispatcher.Invoke(() => handler(sender, args));
        }

        /// <summary>
        /// Change <paramref name="field"/> to <paramref name="fieldValue"/> and notify if <paramref name="field"/> <c>not equals</c> <paramref name="fieldValue"/>
        /// </summary>
        [DebuggerStepThrough]
        public static bool ChangeAndNotify<TField>(this EventHandler handler, ref TField field, TField fieldValue, object sender, EventArgs args)
        {
            // Static object.Equals treats two nulls as equal and otherwise uses the value's
            // Equals, so setting the same value again writes nothing, raises nothing and returns
            // false.
            if (Equals(field, fieldValue)) return false;
            field = fieldValue;
            // The field is assigned first, so handlers reading the property see the new value.
            handler.Notify(sender, args);
            return true;
        }

        /// <summary>
        /// Change <paramref name="field"/> to <paramref name="fieldValue"/> and notify if <paramref name="field"/> <c>not equals</c> <paramref name="fieldValue"/>
        /// </summary>
        [DebuggerStepThrough]
        public static bool ChangeAndNotify<TField, TArgs>(this EventHandler<TArgs> handler, ref TField field, TField fieldValue, object sender, TArgs args) where TArgs : EventArgs
        {
            // Same compare, assign and notify order as the non-generic overload, with typed event
            // arguments.
            if (Equals(field, fieldValue)) return false;
            field = fieldValue;
            handler.Notify(sender, args);
            return true;
        }
    }
}
