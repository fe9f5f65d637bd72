/*
 * Struct that runs a supplied action on Dispose, optionally only the first time.
 */
using System;

namespace Norlebex.MobileApps.Core
{
    public struct DelegateDisposable : IDisposable
    {
        private readonly Action _disposeAction;
        private readonly bool _disposeOnlyOnce;

        /// <summary>
        /// As a struct, this flag lives in each copy: a boxed copy and the original each run the
        /// action once.
        /// </summary>
        private bool _disposed;

        public DelegateDisposable(Action disposeAction, bool disposeOnlyOnce = true)
        {
            _disposeAction = Guard.ArgumentNotNull(disposeAction, "disposeAction");
            _disposeOnlyOnce = disposeOnlyOnce;
            _disposed = false;
        }

        public void Dispose()
        {
            // With disposeOnlyOnce false every call runs the action; AsyncLock relies on this to
            // reuse one releaser.
            if (_disposeOnlyOnce && _disposed) return;
            _disposed = true;
            _disposeAction();
        }
    }
}
