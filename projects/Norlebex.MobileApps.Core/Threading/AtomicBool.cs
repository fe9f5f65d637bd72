/*
 * One-way flag that starts false and can be set to true atomically, exactly once; there is no
 * reset.
 */
using System;
using System.Threading;

namespace Norlebex.MobileApps.Core.Threading
{
    public sealed class AtomicBool
    {
        private const int True = 1;
        private const int False = 0;

        private int _state;

        public AtomicBool()
        {
            _state = False;
        }

        public bool TestAndSet()
        {
            // CompareExchange returns the previous value: the first caller gets false and has set
            // the flag, and every later caller gets true.
            var state = Interlocked.CompareExchange(ref _state, True, False);
            return ToBool(state);
        }

        public bool Value
        {
            get { return ToBool(_state); }
        }

        private static bool ToBool(int intValue)
        {
            switch (intValue)
            {
                case True:
                    return true;
                case False:
                    return false;
                default:
                    // Only 0 and 1 are ever stored, so this branch is not reached by the shown
                    // code.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
