// Stand-in for Android.OS (Mono.Android): Bundle, Build, Looper/Handler (one UI thread with a message queue), IBinder, IParcelable.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Runtime;

namespace Android.OS
{
    public interface IParcelable : IJavaObject
    {
    }

    public interface IBinder : IJavaObject
    {
    }

    internal sealed class Binder : Java.Lang.Object, IBinder
    {
    }

    public sealed class Bundle : Java.Lang.Object, IParcelable
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public Bundle()
        {
        }

        public void PutBoolean(string key, bool value) => Values[key] = value;

        public Java.Lang.Object Get(string key) => Java.Lang.Object.Wrap(Values.TryGetValue(key, out var value) ? value : null);

        public string GetString(string key) => Values.TryGetValue(key, out var value) ? value as string : null;

        public Java.Lang.Object GetParcelable(string key) => Values.TryGetValue(key, out var value) ? value as Java.Lang.Object : null;
    }

    public enum BuildVersionCodes
    {
        JellyBean = 16,
        Kitkat = 19,
        Lollipop = 21,
        M = 23
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Fixed at M (API 23) in this stub, unlike a device, which reports its own API level.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.M;
        }
    }

    public sealed class Looper : Java.Lang.Object
    {
        [ThreadStatic]
        private static Looper _current;

        private static readonly object MainGate = new object();
        private static Looper _main;

        private readonly object _gate = new object();
        private readonly List<Message> _queue = new List<Message>();
        private long _sequence;
        private bool _busy;

        private sealed class Message
        {
            public long Due;
            public long Sequence;
            public Action Action;
        }

        private Looper()
        {
        }

        /// <summary>
        /// Created lazily in this stub on a background thread named "main" the first time it is
        /// read, unlike Android, where the main looper runs on the process's main thread.
        /// </summary>
        public static Looper MainLooper
        {
            get
            {
                lock (MainGate)
                {
                    if (_main == null)
                    {
                        var looper = new Looper();
                        var started = new ManualResetEventSlim();
                        var thread = new System.Threading.Thread(() => looper.Loop(started)) { IsBackground = true, Name = "main" };
                        thread.Start();
                        started.Wait();
                        _main = looper;
                    }

                    return _main;
                }
            }
        }

        /// <summary>
        /// Non-null only on the thread that runs the main loop, since this stub has no
        /// Looper.prepare; on Android any thread that has called prepare gets its own looper.
        /// </summary>
        public static Looper MyLooper() => _current;

        internal bool IsCurrentThread => _current == this;

        internal void Post(Action action, long delayMilliseconds = 0)
        {
            lock (_gate)
            {
                _queue.Add(new Message { Due = Now + Math.Max(0, delayMilliseconds), Sequence = _sequence++, Action = action });
                Monitor.PulseAll(_gate);
            }
        }

        internal void Invoke(Action action, TimeSpan timeout)
        {
            if (IsCurrentThread)
            {
                action();
                return;
            }

            Exception failure = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        failure = e;
                    }
                    finally
                    {
                        done.Set();
                    }
                });

                if (!done.Wait(timeout))
                {
                    throw new TimeoutException("The UI thread did not run the action in time.");
                }
            }

            if (failure != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        // True when nothing is running and no message is due.
        internal bool WaitForIdle(TimeSpan timeout)
        {
            if (IsCurrentThread)
            {
                return false;
            }

            var deadline = Now + (long)timeout.TotalMilliseconds;
            lock (_gate)
            {
                while (true)
                {
                    var now = Now;
                    var next = NextDue();
                    if (!_busy && (next == null || next.Due > now))
                    {
                        return true;
                    }

                    if (now >= deadline)
                    {
                        return false;
                    }

                    var wait = deadline - now;
                    if (next != null && next.Due > now)
                    {
                        wait = Math.Min(wait, next.Due - now);
                    }

                    Monitor.Wait(_gate, (int)Math.Max(1, Math.Min(wait, 50)));
                }
            }
        }

        private static long Now => Environment.TickCount64;

        private Message NextDue()
        {
            Message next = null;
            foreach (var message in _queue)
            {
                if (next == null || message.Due < next.Due || (message.Due == next.Due && message.Sequence < next.Sequence))
                {
                    next = message;
                }
            }

            return next;
        }

        private void Loop(ManualResetEventSlim started)
        {
            _current = this;
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(this));
            started.Set();
            while (true)
            {
                Message message;
                lock (_gate)
                {
                    while (true)
                    {
                        message = NextDue();
                        var now = Now;
                        if (message != null && message.Due <= now)
                        {
                            break;
                        }

                        Monitor.Wait(_gate, message == null ? 1000 : (int)Math.Max(1, message.Due - now));
                    }

                    _queue.Remove(message);
                    _busy = true;
                }

                try
                {
                    message.Action();
                }
                catch (Exception e)
                {
                    // Once AndroidHost.ReportUncaughtException returns, the loop goes on to the
                    // next message, whereas on Android the exception leaves Looper.loop.
                    AndroidHost.ReportUncaughtException(e);
                }
                finally
                {
                    lock (_gate)
                    {
                        _busy = false;
                        Monitor.PulseAll(_gate);
                    }
                }
            }
        }

        private sealed class LooperSynchronizationContext : SynchronizationContext
        {
            private readonly Looper _looper;

            public LooperSynchronizationContext(Looper looper)
            {
                _looper = looper;
            }

            public override void Post(SendOrPostCallback d, object state) => _looper.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => _looper.Invoke(() => d(state), Timeout.InfiniteTimeSpan);

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    public class Handler : Java.Lang.Object
    {
        private readonly Looper _looper;

        public Handler() : this(Looper.MyLooper() ?? throw new Java.Lang.RuntimeException("Can't create handler inside thread that has not called Looper.prepare()"))
        {
        }

        public Handler(Looper looper)
        {
            _looper = looper ?? throw new ArgumentNullException(nameof(looper));
        }

        internal Looper Looper => _looper;

        public bool Post(Action action)
        {
            _looper.Post(action);
            return true;
        }

        public bool Post(Java.Lang.IRunnable runnable)
        {
            _looper.Post(runnable.Run);
            return true;
        }
    }
}
