/*
 * Returns tasks that have already completed. The non-generic overload is backed by a Task<bool>
 * whose result is true, and the generic one holds the given value.
 */
using System.Threading.Tasks;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Utility
{
   public static class CompletedTaskFactory
   {
      #region Public Static Methods

      public static Task CreateCompletedTask()
      {
         return Task.FromResult(true);
      }

      public static Task<TFuture> CreateCompletedTask<TFuture>(TFuture future)
      {
         return Task.FromResult(future);
      }

      #endregion
   }
}
