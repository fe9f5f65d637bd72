/*
 * Declares a logging sink with debug, info and warning levels; the Stream and TestApp parsers use
 * WarnFormat to report messages they ignore.
 */
using System;

namespace Norlebex.Wap.Papi.Lib
{
    public interface ILog
    {
        void DebugFormat(string format, params object[] args);
        void Info(string message, Exception ex = null);
        void InfoFormat(string format, params object[] args);
        void Warn(string message, Exception ex = null);
        void WarnFormat(string format, params object[] args);
    }
}
