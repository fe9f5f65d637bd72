/*
 * Holds an immutable pair of action side and end-user program id, and implements the master side
 * of the relay streamer-info protocol. The factory reports the PTCL_RELAY_STREAMER_INFO type and
 * gives its base a delegate that wraps an endpoint and the shared AsyncLock in a
 * RelayStreamerInfoMaster. Both master queries follow the same order: require a connection, log,
 * send the request through ProtectAsync with the configured timeout, then reject any non-OK status
 * before reading the response fields.
 */
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Common;
using Guard = Norlebex.MobileApps.Core.Guard;
namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types
{
	internal sealed class ProgramChangeDescriptor : IProgramChangeDescriptor
	{
		private readonly HiActionSide _actionSide;

		private readonly EndUserProgramId _endUserProgramId;

		public HiActionSide ActionSide
		{
			get
			{
				return _actionSide;
			}
		}

		public EndUserProgramId ProgramToggleId
		{
			get
			{
				return _endUserProgramId;
			}
		}

		public ProgramChangeDescriptor(HiActionSide actionSide, EndUserProgramId endUserProgramId)
		{
			// Each argument goes through Guard.ArgumentIsDefined, and the value it returns is what
			// gets stored.
			_actionSide = Guard.ArgumentIsDefined<HiActionSide>(actionSide, "actionSide");
			_endUserProgramId = Guard.ArgumentIsDefined<EndUserProgramId>(endUserProgramId, "endUserProgramId");
		}
	}
}

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamerInfo
{
	using Norlebex.MobileApps.Core;
	using Norlebex.MobileApps.Core.Logging;
	using Norlebex.MobileApps.Core.Threading;
	using System.Globalization;
	using System.Runtime.CompilerServices;
	using System.Threading.Tasks;
	using Norlebex.Wap.Papi.Protocols;
	using Norlebex.Wap.Papi.Protocols.Common;
	using Norlebex.Wap.Papi.Protocols.RelayStreamerInfo;

	internal sealed class RelayStreamerInfoMasterFactory : SpecificMasterProtocolFactory<NoCallbacksEndpoint<Norlebex.Wap.Papi.Protocols.IRelayStreamerInfoMaster>, IRelayStreamerInfoMaster>
	{
		public override PtclTypes PtclType
		{
			get
			{
				return PtclTypes.PTCL_RELAY_STREAMER_INFO;
			}
		}

		/// <summary>
		/// Each call of this delegate builds a new master with its own ProtocolExceptionProtector,
		/// while the endpoint and lock come from the caller.
		/// </summary>
		public RelayStreamerInfoMasterFactory()
			: base((NoCallbacksEndpoint<Norlebex.Wap.Papi.Protocols.IRelayStreamerInfoMaster> protocol, AsyncLock wapLock) => new RelayStreamerInfoMaster(protocol, wapLock, new ProtocolExceptionProtector()))
		{
		}
	}

	internal sealed class RelayStreamerInfoMaster : MasterProtocol<Norlebex.Wap.Papi.Protocols.IRelayStreamerInfoMaster, IProtocolCtrlCallbacks>, IRelayStreamerInfoMaster, IMasterProtocol
	{
		public RelayStreamerInfoMaster(IEndpoint<Norlebex.Wap.Papi.Protocols.IRelayStreamerInfoMaster, IProtocolCtrlCallbacks> endpoint, AsyncLock wapLock, IProtocolExceptionProtector protector)
			: base(endpoint, wapLock, protector)
		{
		}

		public async Task<IStreamerType> GetTypeVersionAsync()
		{
			EnsureConnected();
			LogService.Log(this, LogSeverity.Debug, "Sending GetTypeVersion Request", default(CallerInformationSeparator), "GetTypeVersionAsync");
			// The status is checked before ownType and ownVersion are read, so a failed response
			// never produces a StreamerType.
			GetTypeVersionRsp rsp = await ProtectAsync((Norlebex.Wap.Papi.Protocols.IRelayStreamerInfoMaster p) => p.SendGetTypeVersionReq(Configuration.WapLinkPlusTimeoutMilliseconds));
			EnsureSuccessfulResult(rsp.status, "GetTypeVersionAsync");
			return new StreamerType(rsp.ownType, rsp.ownVersion);
		}

		public async Task<byte[]> GetUniqueIdAsync()
		{
			EnsureConnected();
			LogService.Log(this, LogSeverity.Debug, "Sending GetUniqueId Request", default(CallerInformationSeparator), "GetUniqueIdAsync");
			GetUniqueIdRsp rsp = await ProtectAsync((Norlebex.Wap.Papi.Protocols.IRelayStreamerInfoMaster p) => p.SendGetUniqueIdReq(Configuration.WapLinkPlusTimeoutMilliseconds));
			EnsureSuccessfulResult(rsp.status, "GetUniqueIdAsync");
			// The byte array from the response is returned as is, with no length check or copy
			// made here.
			return rsp.uniqueID;
		}

		/// <summary>
		/// Callers pass their own name explicitly, so a failure in GetUniqueIdAsync gives the
		/// message "GetUniqueIdAsync responded with failure.".
		/// </summary>
		private void EnsureSuccessfulResult(Norlebex.Wap.Papi.Protocols.RelayStreamerInfo.Result result, [CallerMemberName]string callerName = null)
		{
			Guard.ArgumentNotNull(callerName, "callerName");
			// Any status other than RESULT_OK throws, so a new status value counts as failure.
			if (result != Norlebex.Wap.Papi.Protocols.RelayStreamerInfo.Result.RESULT_OK)
			{
				WapLinkPlusException ex = new WapLinkPlusException(string.Format(CultureInfo.InvariantCulture, "{0} responded with failure.", callerName));
				throw ex;
			}
		}
	}
}
