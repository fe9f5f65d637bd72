using System;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.WapLinkPlus
{
  internal static partial class WapLinkPlusHelpers
  {
    /// <summary>
    /// Runs the blocking <paramref name="action"/> on the thread pool with <see cref="WrapExceptions(Action)"/>.
    /// </summary>
    public static Task WrapExceptionsAsync(Action action)
    {
      return Task.Run(() => WrapExceptions(action));
    }
  }
}
