using System;
using System.Diagnostics.CodeAnalysis;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.MobileApps.WapLinkPlus
{
  /// <summary>
  /// Provides helper methods for dealing with the WAP.
  /// </summary>
  internal static partial class WapLinkPlusHelpers
  {
    /// <summary>
    /// Gets executed if an expected and unexpected exception situation emerges. Logs these situations
    /// and it tries to map the well known exceptions directly.
    /// </summary>
    /// <param name="action">The code which is executed.</param>
    /// <exception cref="WapLinkPlusException">Thrown if anything goes wrong.</exception>
    public static void WrapExceptions(Action action)
    {
      // Unexpected exceptions are logged, so that exceptions coming from the WAP are easier to find.

      Guard.ArgumentNotNull(action, "action");

      // Every exception leaves as WapLinkPlusException with the original as the inner exception,
      // so callers need catch only one type.
      try
      {
        action.Invoke();
      }
      catch (WapLinkPlusCommunicationException ex)
      {
        throw new WapLinkPlusException("WapLinkPlus operation failed.", ex);
      }
      catch (TimeoutException ex)
      {
        throw new WapLinkPlusException("WapLinkPlus operation failed.", ex);
      }
      catch (ObjectDisposedException ex)
      {
        throw new WapLinkPlusException("WapLinkPlus operation failed.", ex);
      }
      catch (Exception ex)
      {
#pragma warning disable 612
        // Only exceptions outside the three expected types are logged, at error level, before they
        // are wrapped.
        LogService.Log(
          typeof(WapLinkPlusHelpers),
          LogSeverity.Error,
          "UNEXPECTED EXCEPTION IN NORLEBEX.WAP.PAPI: {0}",
          ex,
          default(CallerInformationSeparator),
          "WrapExceptions");
#pragma warning restore 612

        throw new WapLinkPlusException("WapLinkPlus operation failed.", ex);
      }
    }

    /// <summary>
    /// Gets executed if an expected and unexpected exception situation emerges. Logs these situations
    /// and it tries to map the well known exceptions directly.
    /// </summary>
    /// <typeparam name="T">The type of the returned result.</typeparam>
    /// <param name="func">The code which is executed.</param>
    /// <returns>The object of type <typeparamref name="T"/> as result of the invocation of <paramref name="func"/>.</returns>
    /// <exception cref="WapLinkPlusException">Thrown if anything goes wrong.</exception>
    public static T WrapExceptions<T>(Func<T> func)
    {
      Guard.ArgumentNotNull(func, "func");

      var result = default(T);

      // The lambda stores the result so the void overload's mapping and logging are reused; if
      // func throws, result stays default and is never returned.
      WrapExceptions(() => { result = func.Invoke(); });

      return result;
    }
  }
}
