namespace Norlebex.Wap.Papi.Protocols
{
	#region Using

	using System;
  using System.Collections.Generic;

	using Norlebex.Wap.Papi.Lib;
  using Norlebex.Wap.Papi.LinkLayer;
	using Norlebex.Wap.Papi.Protocols.Common;

	#endregion
	
	/// <summary>
	/// The Golf remote exception.
  /// <remarks>Disclaimer: This is a default ptcl impelementation made by a tool. In this application there might be extra logic required on some ptcl messages.
  /// Therefore you have to extend this class to implement further logic where required.
  /// </remarks>
  /// </summary>
	public class RemoteExceptionSlave : ProtocolCtrlBase, IRemoteExceptionSlave, IRemoteExceptionMessageHandler
	{
		#region Fields

    /// <summary>
    /// The (user)callbacks to invoke.
    /// </summary>
    private readonly List<IRemoteExceptionSlaveCallbacks> _callbacksPool = new List<IRemoteExceptionSlaveCallbacks>();
		#endregion

		#region c'tor

		/// <summary>
		/// Public constructor.
		/// </summary>
		/// <param name="linkLayer"> LinkLayer interface</param>
    /// <param name="idGenerator"> SequenceId generator</param>
    /// <param name="log"> Logger</param>
    /// <param name="exceptionFactory"> Exception factory</param>
    /// <param name="callbacks"> Initial callback instance</param>
    public RemoteExceptionSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IRemoteExceptionSlaveCallbacks callbacks)
			: base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.RemoteException, PtclDirection.Slave)
		{
      // The constructor callback is required and becomes the first entry in the pool. A null
      // argument throws before the base is usable.
      _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
		}
		#endregion
		
#region Methods_caller_side

		/// <summary>
		/// Calls SendExceptionInd().
		/// </summary>
    /// <param name="reason"> Reason for the remote exception.</param>
    /// <param name="layer"> Layer were the exception was raised.</param>
    /// <param name="info"> Additional info.</param>
    /// <exception cref="NorlebexException">Thrown if Linklayer is not running</exception>
    /// <exception cref="QueueFullException">Thrown on occupied send buffer</exception>
    public void SendExceptionInd(RemoteException.Reason reason, RemoteException.Layer layer, UInt32 info)
		{
			// Checked before a sequence id is drawn, so no id is used up when the link layer is
			// not running.
			AssertIsRunning();
			
			// Each notice takes a fresh sequence id from the shared generator.
			RemoteException.SendExceptionInd(this, _idGenerator.Next(), reason, layer, info);
		}

    /// <summary>
    /// Calls SendLinkExceptionInd().
    /// </summary>
    /// <param name="reason"> Reason for the remote exception.</param>
    /// <param name="layer"> Layer were the exception was raised.</param>
    /// <param name="linkId"> Link id reponsible for the remote exception.</param>
    /// <param name="info">  Additional info.</param>
    /// <exception cref="NorlebexException">Thrown if Linklayer is not running</exception>
    /// <exception cref="QueueFullException">Thrown on occupied send buffer</exception>
    public void SendLinkExceptionInd(RemoteException.Reason reason, RemoteException.Layer layer, Byte linkId, UInt32 info)
		{
			// Checked before a sequence id is drawn, so no id is used up when the link layer is
			// not running.
			AssertIsRunning();
			
			RemoteException.SendLinkExceptionInd(this, _idGenerator.Next(), reason, layer, linkId, info);
		}

    /// <summary>
    /// Calls SendPtclExceptionInd().
    /// </summary>
    /// <param name="reason"> Reason for the remote exception.</param>
    /// <param name="layer"> Layer were the exception was raised.</param>
    /// <param name="linkId">  Link id reponsible for the remote exception. </param>
    /// <param name="proto"> Protocol type responsible for the remote exception.</param>
    /// <param name="info">  Additional info. </param>
    /// <exception cref="NorlebexException">Thrown if Linklayer is not running</exception>
    /// <exception cref="QueueFullException">Thrown on occupied send buffer</exception>
    public void SendPtclExceptionInd(RemoteException.Reason reason, RemoteException.Layer layer, Byte linkId, PtclTypes proto, UInt32 info)
		{
			// Checked before a sequence id is drawn, so no id is used up when the link layer is
			// not running.
			AssertIsRunning();
			
			RemoteException.SendPtclExceptionInd(this, _idGenerator.Next(), reason, layer, linkId, proto, info);
		}
#endregion
		
#region Methods_callee_side

    /// <summary>
    /// Messages are parsed only while LinkId is above zero. Otherwise the message is logged at Info
    /// level and its bytes are left unread.
    /// </summary>
    public override void HandleMessage(IStreamReader msg)
		{
			if (this.LinkId > 0)
			{
        RemoteException.HandleMessage(this, msg, _log);
			}
			else
			{
        _log.Info("Spurious message (RemoteException)", null);
			}
		}

    /// <summary>
    /// Nothing to cancel: the three notices are indications and no response to them is awaited.
    /// </summary>
    public override void CancelPendingResponses(Exception reason)
		{
		}

    /// <summary>
    /// The argument must be an IRemoteExceptionSlaveCallbacks. Any other type throws
    /// ArgumentException through SafeCast, and nothing is added.
    /// </summary>
    public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
		{
      Guard.ArgumentNotNull(callbacks, "callbacks");

      lock (_callbacksPool)
      {
        // Adding the same instance twice registers it twice, so it is called twice per notice.
        _callbacksPool.Add(SafeCast<IRemoteExceptionSlaveCallbacks>(callbacks));
      }
    }

    public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
		{
      Guard.ArgumentNotNull(callbacks, "callbacks");

      lock (_callbacksPool)
      {
        // List.Remove drops only the first matching entry and does nothing if the instance is
        // absent.
        _callbacksPool.Remove(SafeCast<IRemoteExceptionSlaveCallbacks>(callbacks));
      }
    }
    
    /// <summary>
    /// Every listener, including the one given to the constructor, is cleared before the base
    /// teardown runs.
    /// </summary>
    public override void TearDown(int timeout)
    {
      lock (_callbacksPool)
      {
        _callbacksPool.Clear();
      }
      base.TearDown(timeout);
    }

    /// <summary>
    /// Callbacks are called on a snapshot copy, so a callback may register or unregister listeners
    /// without breaking the loop. Always returns true, so HandleMessage never logs these as not
    /// handled.
    /// </summary>
    bool IRemoteExceptionMessageHandler.TryHandleExceptionInd(RemoteException.ExceptionInd msg)
    {
      foreach (var cb in _callbacksPool.ToArrayLocked())
      {
        cb.ExceptionInd(this, msg);
      }
      return true;
    }

    /// <summary>
    /// Same snapshot pattern as above. Returns true even when the pool is empty.
    /// </summary>
    bool IRemoteExceptionMessageHandler.TryHandleLinkExceptionInd(RemoteException.LinkExceptionInd msg)
    {
      foreach (var cb in _callbacksPool.ToArrayLocked())
      {
        cb.LinkExceptionInd(this, msg);
      }
      return true;
    }

    /// <summary>
    /// Same snapshot pattern as above. Returns true even when the pool is empty.
    /// </summary>
    bool IRemoteExceptionMessageHandler.TryHandlePtclExceptionInd(RemoteException.PtclExceptionInd msg)
    {
      foreach (var cb in _callbacksPool.ToArrayLocked())
      {
        cb.PtclExceptionInd(this, msg);
      }
      return true;
    }
		#endregion

		#region Utils

    /// <summary>
    /// Provides a safe cast functionality.
    /// </summary>
    /// <typeparam name="T">The type to cast o.</typeparam>
    /// <param name="value">The instance to cast to T.</param>
    /// <returns>Instance of T.</returns>
    private static T SafeCast<T>(Object value) where T : class
    {   
      Guard.ArgumentNotNull(value, "value");

      var retVal = value as T;

      if(retVal == null)
      {
        // The message names both the expected and the actual runtime type.
        throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
      }

      return retVal;
    }
    #endregion
	}
}
