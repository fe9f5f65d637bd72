/*
 * Gives WapLinkPlusClient start, run and dispose calls whose exceptions pass through
 * WapLinkPlusHelpers wrapping, each in a blocking and an awaitable form. Every method rejects a
 * null client through Guard before calling into it.
 */
namespace Norlebex.MobileApps.WapLinkPlus
{
	using System.Threading.Tasks;

	using Norlebex.MobileApps.Core;
	using Norlebex.Wap.Papi;
	using Norlebex.Wap.Papi.Protocols.Common;

	internal static class WapLinkPlusClientExtensions
	{
	    public static void StartAndWrapExceptions(this WapLinkPlusClient @this)
	    {
	        Guard.ArgumentNotNull(@this, "this");

	        // Start is handed over unexecuted, so the helper runs it inside its own wrapping.
	        WapLinkPlusHelpers.WrapExceptions(@this.Start);
	    }

	    public static async Task StartAndWrapExceptionsAsync(this WapLinkPlusClient @this)
	    {
	        Guard.ArgumentNotNull(@this, "this");

	        await WapLinkPlusHelpers.WrapExceptionsAsync(@this.Start);
	    }

	    /// <summary>
	    /// The timeout and callbacks go unchanged to Run, and callbacks stays null when omitted.
	    /// </summary>
	    public static IfT RunAndWrapExceptions<IfT>(this WapLinkPlusClient @this, int timeout, IProtocolCtrlCallbacks callbacks = null)
	        where IfT : IProtocolCtrl
	    {
	        Guard.ArgumentNotNull(@this, "this");

	        return WapLinkPlusHelpers.WrapExceptions(() => @this.Run<IfT>(timeout, callbacks));
	    }

        public static async Task<IfT> RunAndWrapExceptionsAsync<IfT>(this WapLinkPlusClient @this, int timeout, IProtocolCtrlCallbacks callbacks = null)
            where IfT : IProtocolCtrl
        {
            Guard.ArgumentNotNull(@this, "this");

            // The blocking wrapped call runs on a thread-pool thread, so awaiting callers are not
            // held, and any wrapped exception comes out at the await.
            return await Task.Run(() => @this.RunAndWrapExceptions<IfT>(timeout, callbacks));
        }

        public static void DisposeAndWrapExceptions(this WapLinkPlusClient @this)
        {
            Guard.ArgumentNotNull(@this, "this");
            WapLinkPlusHelpers.WrapExceptions(() => @this.Dispose());
        }

        public static async Task DisposeAndWrapExceptionsAsync(this WapLinkPlusClient @this)
        {
            Guard.ArgumentNotNull(@this, "this");
            // Dispose stays synchronous and is only wrapped by the async helper.
            await WapLinkPlusHelpers.WrapExceptionsAsync(() => @this.Dispose());
        }
	}
}
