/*
 * Formats the current call stack as text and exposes it, with thread and lock queries, through
 * device implementations of debugging, synchronization-context and event-handler factory
 * interfaces. DeviceDebugServices forwards trace requests to DebugStackTracer, and lock queries
 * and the tracing switch to DdMonitor.
 */
using System.Diagnostics;
using System.Globalization;
using System.Text;

namespace Norlebex.MobileApps.Core
{
    public sealed class DebugStackTracer
    {
        private const uint DefaultMaxFrameCount = uint.MaxValue;

        /// <summary>
        /// A maxFrames of 0 returns an empty string before any stack is captured. Otherwise each
        /// frame is written as one line: five spaces, the tag padded to width 3, the module path,
        /// the type name and the method name. A frame with no declaring type prints null for the
        /// type and the module.
        /// </summary>
        public static string GetTrace(string tag = "", uint skipFrames = 0, uint maxFrames = DefaultMaxFrameCount)
        {
            if (maxFrames == 0)
            {
                return string.Empty;
            }

            var sb = new StringBuilder();
            // The extra 1 drops this method's own frame. With skipFrames 0 the trace starts at the
            // caller; with skipFrames 2 it also skips the caller and the caller's caller.
            var t = new StackTrace(1 + (int) skipFrames, true);

            // With 10 captured frames and maxFrames 3, only 3 lines are written.
            uint framecount = t.FrameCount > maxFrames ? maxFrames : (uint) t.FrameCount;
            for (int i = 0; i < framecount; i++)
            {
                StackFrame sf = t.GetFrame(i);
                var mb = sf.GetMethod();

                string declaringTypeName = mb.DeclaringType == null ? "null" : mb.DeclaringType.Name;
                string declaringModuleName = mb.DeclaringType == null ? "null" : mb.DeclaringType.Module.FullyQualifiedName;
                sb.AppendFormat(CultureInfo.InvariantCulture, "     {0,3} {1} {2}.{3}", tag, declaringModuleName, declaringTypeName, mb.Name);
                sb.AppendLine();
            }

            return sb.ToString();
        }
    }

    public sealed class DeviceDebugServices : IDebugServices
    {
        public string GetTrace(uint skipFrames, uint maxFrames)
        {
            return DebugStackTracer.GetTrace(skipFrames: skipFrames, maxFrames: maxFrames);
        }

        public System.Collections.Generic.IEnumerable<string> GetCurrentlyHeldLocks()
        {
            return DdMonitor.GetCurrentlyHeldLocks();
        }

        public string ThreadId
        {
            get
            {
                return System.Threading.Thread.CurrentThread.ManagedThreadId.ToString();
            }
        }

        public bool EnableDeadlockDetectorStackTracing
        {
            get
            {
                return DdMonitor.MaxStackFrames != 0;
            }
            set
            {
                // Enabling tracing sets a depth of 40 frames, and disabling it sets 0, which the
                // getter reads as off.
                DdMonitor.MaxStackFrames = (uint) (value ? 40 : 0);
            }
        }
    }

    public sealed class DeviceSerializingSynchronizationContextFactory : ISerializingSynchronizationContextFactory
    {
        private readonly bool _detectDeadlocks;

        public DeviceSerializingSynchronizationContextFactory(bool detectDeadlocks = false)
        {
            _detectDeadlocks = detectDeadlocks;
        }

        public bool DetectDeadlocks
        {
            get
            {
                return _detectDeadlocks;
            }
        }

        public ISerializingSynchronizationContext Create(string contextName = "")
        {
		    return new SerializingSynchronizationContext();
        }
    }

    public class EventHandlerFactory : IEventHandlerFactory
    {
        public TDelegate CreateHandlerFromAction<TDelegate, TEventArgs>(System.Action<object, TEventArgs> action) where TEventArgs : System.EventArgs
        {
            // Binds a TDelegate to the action's Invoke method, so TDelegate's signature must match
            // (object, TEventArgs). The cast goes through object because TDelegate has no
            // constraint.
            return (TDelegate) (object) System.Delegate.CreateDelegate(typeof(TDelegate), action, "Invoke");
        }
    }
}
