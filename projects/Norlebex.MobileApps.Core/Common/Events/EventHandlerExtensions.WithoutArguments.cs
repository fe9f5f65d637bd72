/*
 * Lets a plain EventHandler use the Notify and ChangeAndNotify overloads that take event arguments
 * by passing EventArgs.Empty, so callers with no event data need not build any; ChangeAndNotify
 * returns that overload's result unchanged.
 */
using System;
using System.Diagnostics;

namespace Norlebex.MobileApps.Core.Common.Events
{
    public static partial class EventHandlerExtensions
    {
        [DebuggerStepThrough]
        public static void Notify(this EventHandler handler, object sender)
        {
            handler.Notify(sender, EventArgs.Empty);
        }

        [DebuggerStepThrough]
        public static bool ChangeAndNotify<TField>(this EventHandler handler, ref TField field, TField fieldValue, object sender)
        {
            return handler.ChangeAndNotify(ref field, fieldValue, sender, EventArgs.Empty);
        }
    }
}
