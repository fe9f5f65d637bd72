using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.MobileApps.WapLinkPlus
{
  /// <summary>
  /// Extends the <see cref="IProtocolCtrl"/> interface.
  /// </summary>
  internal static class IProtocolCtrlExtensions
  {
    #region TearDownAndWrapExceptions

    /// <summary>
    /// Gets executed if an expected and unexpected exception situation emerges. Logs these situations
    /// and it tries to map the well known exceptions directly.
    /// </summary>
    /// <param name="this">The <see cref="IProtocolCtrl"/> on which this function operates.</param>
    /// <param name="timeout">See <see cref="IProtocolCtrl.TearDown"/>.</param>
    /// <exception cref="WapLinkPlusException">Thrown if anything goes wrong.</exception>
    public static void TearDownAndWrapExceptions(this IProtocolCtrl @this, int timeout)
    {
      // Checked before wrapping, so a null controller throws ArgumentNullException instead of a
      // wrapped exception.
      Guard.ArgumentNotNull(@this, "this");

      WapLinkPlusHelpers.WrapExceptions(() => @this.TearDown(timeout));
    }

    /// <summary>
    /// Gets executed asynchronously if an expected and unexpected exception situation emerges. Logs these situations
    /// and it tries to map the well known exceptions directly.
    /// </summary>
    /// <param name="this">The <see cref="IProtocolCtrl"/> on which this function operates.</param>
    /// <param name="timeout">See <see cref="IProtocolCtrl.TearDown"/>.</param>
    /// <exception cref="WapLinkPlusException">Thrown if anything goes wrong.</exception>
    public static async Task TearDownAndWrapExceptionsAsync(this IProtocolCtrl @this, int timeout)
    {
      Guard.ArgumentNotNull(@this, "this");

      // TearDown blocks up to the timeout, so it runs on a pool thread to keep the caller free;
      // wrapped exceptions surface when the task is awaited.
      await Task.Run(() => @this.TearDownAndWrapExceptions(timeout));
    }

    #endregion
  }
}
