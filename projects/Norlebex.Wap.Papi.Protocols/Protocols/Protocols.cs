/*
 * Declares the contracts for seven message protocols, each covering how its request, response and
 * indication messages are dispatched, sent and received. Each protocol has a handler interface
 * with one bool-returning TryHandle method per message, plus some or all of slave, master and
 * callback interfaces. A master sends requests; each takes an int timeout and returns an
 * IPendingScalarRequest typed to the matching response. A slave hears about requests through its
 * callbacks and answers by sending a response stamped with a UInt16 sequenceId, or pushes
 * indications that carry no sequenceId. Controllers extend IProtocolCtrl and callbacks extend
 * IProtocolCtrlCallbacks.
 */
using Norlebex.Wap.Papi.Protocols.Common;
using System;










namespace Norlebex.Wap.Papi.Protocols
{
  /// <summary>
  /// Has one TryHandle method for every LinkControl message: the six requests, then the six
  /// responses, then the one indication. Each takes its own concrete message type and returns a
  /// bool, so a decoded message is routed by picking the overload that matches its type.
  /// </summary>
  public interface ILinkControlMessageHandler
  {
    bool TryHandlePingReq(LinkControl.PingReq msg);
    bool TryHandleConnectReq(LinkControl.ConnectReq msg);
    bool TryHandleGetLinkTypesReq(LinkControl.GetLinkTypesReq msg);
    bool TryHandleOpenLinkReq(LinkControl.OpenLinkReq msg);
    bool TryHandleCloseLinkReq(LinkControl.CloseLinkReq msg);
    bool TryHandleGetOpenLinksReq(LinkControl.GetOpenLinksReq msg);
    bool TryHandlePingRsp(LinkControl.PingRsp msg);
    bool TryHandleConnectRsp(LinkControl.ConnectRsp msg);
    bool TryHandleGetLinkTypesRsp(LinkControl.GetLinkTypesRsp msg);
    bool TryHandleOpenLinkRsp(LinkControl.OpenLinkRsp msg);
    bool TryHandleCloseLinkRsp(LinkControl.CloseLinkRsp msg);
    bool TryHandleGetOpenLinksRsp(LinkControl.GetOpenLinksRsp msg);
    /// <summary>
    /// DisconnectedInd is the only LinkControl indication here, and no send method for it appears
    /// on ILinkControlSlave.
    /// </summary>
    bool TryHandleDisconnectedInd(LinkControl.DisconnectedInd msg);
  }

  /// <summary>
  /// The slave side of LinkControl: it answers each request type with its response and can also
  /// start a ping of its own.
  /// </summary>
  public interface ILinkControlSlave : IProtocolCtrl
  {
    /// <summary>
    /// This is the one request a LinkControl slave starts itself, and the timeout is passed through
    /// to the pending request. The PingRsp it waits for is matched by TryHandlePingRsp in the
    /// handler interface above.
    /// </summary>
    IPendingScalarRequest<LinkControl.PingRsp> SendPingReq(int timeout);
    /// <summary>
    /// Each response method takes the UInt16 sequenceId as its first argument, which ranges from 0
    /// to 65535 and pairs the reply with the request it answers.
    /// </summary>
    void SendPingRsp(UInt16 sequenceId);
    void SendConnectRsp(UInt16 sequenceId, UInt32 flags, byte llVersion, UInt32 bufsize);
    void SendGetLinkTypesRsp(UInt16 sequenceId, LinkControl.PtclTypesList linkTypes);
    /// <summary>
    /// The opened flag reports the outcome, and linkId, linkType and direction describe the link
    /// that is reported back. PtclTypes and PtclDirection come from the Common namespace and are
    /// not nested in LinkControl.
    /// </summary>
    void SendOpenLinkRsp(UInt16 sequenceId, bool opened, byte linkId, PtclTypes linkType, PtclDirection direction);
    /// <summary>
    /// Returns the byte linkId, 0 to 255, of the link the request addressed.
    /// </summary>
    void SendCloseLinkRsp(UInt16 sequenceId, byte linkId);
    void SendGetOpenLinksRsp(UInt16 sequenceId, LinkControl.LinkList links);
  }

  /// <summary>
  /// Receives each LinkControl request, plus the disconnection indication, with the
  /// ILinkControlSlave that received it passed as sender. One callback object can therefore serve
  /// several slaves and reply on the right one.
  /// </summary>
  public interface ILinkControlSlaveCallbacks : IProtocolCtrlCallbacks
  {
    void PingReq(ILinkControlSlave sender, LinkControl.PingReq msg);
    void ConnectReq(ILinkControlSlave sender, LinkControl.ConnectReq msg);
    void GetLinkTypesReq(ILinkControlSlave sender, LinkControl.GetLinkTypesReq msg);
    void OpenLinkReq(ILinkControlSlave sender, LinkControl.OpenLinkReq msg);
    void CloseLinkReq(ILinkControlSlave sender, LinkControl.CloseLinkReq msg);
    void GetOpenLinksReq(ILinkControlSlave sender, LinkControl.GetOpenLinksReq msg);

    /// <summary>
    /// Indications go to the same callbacks as requests, but there is nothing to answer, so no
    /// sequenceId response follows.
    /// </summary>
    void DisconnectedInd(ILinkControlSlave sender, LinkControl.DisconnectedInd msg);
  }


  /// <summary>
  /// Lists the four Lyric3HiFitting requests and their four responses, and this protocol declares
  /// no indication messages.
  /// </summary>
  public interface ILyric3HiFittingMessageHandler
  {
    bool TryHandleReadoutMessageReq(Lyric3HiFitting.ReadoutMessageReq msg);
    bool TryHandleUserMessageReq(Lyric3HiFitting.UserMessageReq msg);
    bool TryHandleManufacturerMessageReq(Lyric3HiFitting.ManufacturerMessageReq msg);
    bool TryHandleAudiologistMessageReq(Lyric3HiFitting.AudiologistMessageReq msg);
    bool TryHandleReadoutMessageRsp(Lyric3HiFitting.ReadoutMessageRsp msg);
    bool TryHandleUserMessageRsp(Lyric3HiFitting.UserMessageRsp msg);
    bool TryHandleManufacturerMessageRsp(Lyric3HiFitting.ManufacturerMessageRsp msg);
    bool TryHandleAudiologistMessageRsp(Lyric3HiFitting.AudiologistMessageRsp msg);
  }

  /// <summary>
  /// Every Lyric3HiFitting response carries a single ExecuteResult next to the sequenceId, so the
  /// four reply methods differ only in which response message they build.
  /// </summary>
  public interface ILyric3HiFittingSlave : IProtocolCtrl
  {
    void SendReadoutMessageRsp(UInt16 sequenceId, Lyric3HiFitting.ExecuteResult executeResult);
    void SendUserMessageRsp(UInt16 sequenceId, Lyric3HiFitting.ExecuteResult executeResult);
    void SendManufacturerMessageRsp(UInt16 sequenceId, Lyric3HiFitting.ExecuteResult executeResult);
    void SendAudiologistMessageRsp(UInt16 sequenceId, Lyric3HiFitting.ExecuteResult executeResult);
  }

  /// <summary>
  /// The sender argument is the slave to reply on, through the send method whose name matches the
  /// callback's.
  /// </summary>
  public interface ILyric3HiFittingSlaveCallbacks : IProtocolCtrlCallbacks
  {
    void ReadoutMessageReq(ILyric3HiFittingSlave sender, Lyric3HiFitting.ReadoutMessageReq msg);
    void UserMessageReq(ILyric3HiFittingSlave sender, Lyric3HiFitting.UserMessageReq msg);
    void ManufacturerMessageReq(ILyric3HiFittingSlave sender, Lyric3HiFitting.ManufacturerMessageReq msg);
    void AudiologistMessageReq(ILyric3HiFittingSlave sender, Lyric3HiFitting.AudiologistMessageReq msg);
  }

  /// <summary>
  /// Lyric3HiFitting has no master callbacks interface here, since the protocol has no indications
  /// to deliver to a master.
  /// </summary>
  public interface ILyric3HiFittingMaster : IProtocolCtrl
  {
    IPendingScalarRequest<Lyric3HiFitting.ReadoutMessageRsp> SendReadoutMessageReq(int timeout);
    /// <summary>
    /// Sends the chosen power mode and volume change, then waits up to timeout for the
    /// UserMessageRsp.
    /// </summary>
    IPendingScalarRequest<Lyric3HiFitting.UserMessageRsp> SendUserMessageReq(int timeout, Lyric3HiFitting.PowerMode powerMode, Lyric3HiFitting.VolumeChange volumeChange);
    IPendingScalarRequest<Lyric3HiFitting.ManufacturerMessageRsp> SendManufacturerMessageReq(int timeout, Lyric3HiFitting.HiAudioSetup hiAudioSetup, Lyric3HiFitting.HiUserSetup hiUserSetup);
    /// <summary>
    /// Takes a UInt32 serialNumber in addition to the same audio and user setup values used by
    /// SendManufacturerMessageReq.
    /// </summary>
    IPendingScalarRequest<Lyric3HiFitting.AudiologistMessageRsp> SendAudiologistMessageReq(int timeout, UInt32 serialNumber, Lyric3HiFitting.HiAudioSetup hiAudioSetup, Lyric3HiFitting.HiUserSetup hiUserSetup);
  }


  /// <summary>
  /// Handles Lyric3WandUi messages: two requests, their two responses, and the ButtonPressedInd
  /// indication.
  /// </summary>
  public interface ILyric3WandUiMessageHandler
  {
    bool TryHandleGetStatusReq(Lyric3WandUi.GetStatusReq msg);
    bool TryHandleOverrideLedModeReq(Lyric3WandUi.OverrideLedModeReq msg);
    bool TryHandleGetStatusRsp(Lyric3WandUi.GetStatusRsp msg);
    bool TryHandleOverrideLedModeRsp(Lyric3WandUi.OverrideLedModeRsp msg);
    bool TryHandleButtonPressedInd(Lyric3WandUi.ButtonPressedInd msg);
  }

  /// <summary>
  /// The slave side of Lyric3WandUi, which answers status and LED requests and reports button
  /// presses without being asked.
  /// </summary>
  public interface ILyric3WandUiSlave : IProtocolCtrl
  {
    /// <summary>
    /// Carries the current Status alongside the ExecuteResult, while SendOverrideLedModeRsp returns
    /// only the result.
    /// </summary>
    void SendGetStatusRsp(UInt16 sequenceId, Lyric3WandUi.ExecuteResult executeResult, Lyric3WandUi.Status status);
    void SendOverrideLedModeRsp(UInt16 sequenceId, Lyric3WandUi.ExecuteResult executeResult);
    /// <summary>
    /// An unsolicited indication, so it takes no sequenceId; the master receives it through
    /// ILyric3WandUiMasterCallbacks.ButtonPressedInd.
    /// </summary>
    void SendButtonPressedInd(Lyric3WandUi.Button button);
  }

  public interface ILyric3WandUiSlaveCallbacks : IProtocolCtrlCallbacks
  {
    void GetStatusReq(ILyric3WandUiSlave sender, Lyric3WandUi.GetStatusReq msg);
    void OverrideLedModeReq(ILyric3WandUiSlave sender, Lyric3WandUi.OverrideLedModeReq msg);
  }

  /// <summary>
  /// The master side of Lyric3WandUi, pairing each request with the response type it waits for.
  /// </summary>
  public interface ILyric3WandUiMaster : IProtocolCtrl
  {
    IPendingScalarRequest<Lyric3WandUi.GetStatusRsp> SendGetStatusReq(int timeout);
    /// <summary>
    /// Asks for the given LedMode to be applied for overrideDuration. The duration is a UInt32, and
    /// its unit is not fixed by this interface.
    /// </summary>
    IPendingScalarRequest<Lyric3WandUi.OverrideLedModeRsp> SendOverrideLedModeReq(int timeout, Lyric3WandUi.LedMode ledMode, UInt32 overrideDuration);
  }

  /// <summary>
  /// The indications a Lyric3WandUi master receives, each paired with the master that received it.
  /// </summary>
  public interface ILyric3WandUiMasterCallbacks : IProtocolCtrlCallbacks
  {
    void ButtonPressedInd(ILyric3WandUiMaster sender, Lyric3WandUi.ButtonPressedInd msg);
  }


  /// <summary>
  /// The biggest handler set: nine RelayAisControl requests, their nine responses, and four
  /// indications.
  /// </summary>
  public interface IRelayAisControlMessageHandler
  {
    bool TryHandleGetAllAisReq(RelayAisControl.GetAllAisReq msg);
    bool TryHandleGetAisNameReq(RelayAisControl.GetAisNameReq msg);
    bool TryHandleGetAisSourceReq(RelayAisControl.GetAisSourceReq msg);
    bool TryHandleAisSourceActivateReq(RelayAisControl.AisSourceActivateReq msg);
    bool TryHandleAisSourceDeactivateReq(RelayAisControl.AisSourceDeactivateReq msg);
    bool TryHandlePhoneCallActionReq(RelayAisControl.PhoneCallActionReq msg);
    bool TryHandleAisVolumeUpReq(RelayAisControl.AisVolumeUpReq msg);
    bool TryHandleAisVolumeDownReq(RelayAisControl.AisVolumeDownReq msg);
    bool TryHandleIsStreamingEnabledReq(RelayAisControl.IsStreamingEnabledReq msg);
    bool TryHandleGetAllAisRsp(RelayAisControl.GetAllAisRsp msg);
    bool TryHandleGetAisNameRsp(RelayAisControl.GetAisNameRsp msg);
    bool TryHandleGetAisSourceRsp(RelayAisControl.GetAisSourceRsp msg);
    bool TryHandleAisSourceActivateRsp(RelayAisControl.AisSourceActivateRsp msg);
    bool TryHandleAisSourceDeactivateRsp(RelayAisControl.AisSourceDeactivateRsp msg);
    bool TryHandlePhoneCallActionRsp(RelayAisControl.PhoneCallActionRsp msg);
    bool TryHandleAisVolumeUpRsp(RelayAisControl.AisVolumeUpRsp msg);
    bool TryHandleAisVolumeDownRsp(RelayAisControl.AisVolumeDownRsp msg);
    bool TryHandleIsStreamingEnabledRsp(RelayAisControl.IsStreamingEnabledRsp msg);
    bool TryHandleAisChangeInd(RelayAisControl.AisChangeInd msg);
    bool TryHandleAisStateChangeInd(RelayAisControl.AisStateChangeInd msg);
    bool TryHandleBTMaxDeviceInd(RelayAisControl.BTMaxDeviceInd msg);
    bool TryHandleStreamingEnabledInd(RelayAisControl.StreamingEnabledInd msg);
  }

  /// <summary>
  /// Every response here except the PhoneCallAction one carries a RelayAisControl.Result status.
  /// SendPhoneCallActionRsp uses PhoneCallActionResult instead, so it is not interchangeable with
  /// the other replies.
  /// </summary>
  public interface IRelayAisControlSlave : IProtocolCtrl
  {
    void SendGetAllAisRsp(UInt16 sequenceId, RelayAisControl.Result status, RelayAisControl.AisList aisSources);
    /// <summary>
    /// The name is returned as a raw byte array, and this interface fixes neither its encoding nor
    /// its length.
    /// </summary>
    void SendGetAisNameRsp(UInt16 sequenceId, RelayAisControl.Result status, byte[] name);
    void SendGetAisSourceRsp(UInt16 sequenceId, RelayAisControl.Result status, RelayAisControl.Source aisSource);
    void SendAisSourceActivateRsp(UInt16 sequenceId, RelayAisControl.Result status);
    void SendAisSourceDeactivateRsp(UInt16 sequenceId, RelayAisControl.Result status);
    void SendPhoneCallActionRsp(UInt16 sequenceId, RelayAisControl.PhoneCallActionResult status);
    void SendAisVolumeUpRsp(UInt16 sequenceId, RelayAisControl.Result status);
    void SendAisVolumeDownRsp(UInt16 sequenceId, RelayAisControl.Result status);
    /// <summary>
    /// Returns the streaming flag together with the Result status; the same flag is also pushed
    /// unprompted through SendStreamingEnabledInd.
    /// </summary>
    void SendIsStreamingEnabledRsp(UInt16 sequenceId, RelayAisControl.Result status, bool enabled);
    /// <summary>
    /// Reports a change for one AIS source, identified by a byte id from 0 to 255, together with
    /// the reason.
    /// </summary>
    void SendAisChangeInd(byte aisSourceId, RelayAisControl.ChangeReason changeReason);
    void SendAisStateChangeInd(byte aisSourceId, RelayAisControl.SourceState newSourceState, RelayAisControl.HfpState newHfpState);
    /// <summary>
    /// Takes the same three values as SendAisStateChangeInd: a source id, a new source state and a
    /// new HFP state. The two indications are told apart only by their message type.
    /// </summary>
    void SendBTMaxDeviceInd(byte aisSourceId, RelayAisControl.SourceState newSourceState, RelayAisControl.HfpState newHfpState);
    void SendStreamingEnabledInd(bool enabled);
  }

  /// <summary>
  /// Takes one callback per RelayAisControl request, each receiving the slave that should send the
  /// matching response.
  /// </summary>
  public interface IRelayAisControlSlaveCallbacks : IProtocolCtrlCallbacks
  {
    void GetAllAisReq(IRelayAisControlSlave sender, RelayAisControl.GetAllAisReq msg);
    void GetAisNameReq(IRelayAisControlSlave sender, RelayAisControl.GetAisNameReq msg);
    void GetAisSourceReq(IRelayAisControlSlave sender, RelayAisControl.GetAisSourceReq msg);
    void AisSourceActivateReq(IRelayAisControlSlave sender, RelayAisControl.AisSourceActivateReq msg);
    void AisSourceDeactivateReq(IRelayAisControlSlave sender, RelayAisControl.AisSourceDeactivateReq msg);
    void PhoneCallActionReq(IRelayAisControlSlave sender, RelayAisControl.PhoneCallActionReq msg);
    void AisVolumeUpReq(IRelayAisControlSlave sender, RelayAisControl.AisVolumeUpReq msg);
    void AisVolumeDownReq(IRelayAisControlSlave sender, RelayAisControl.AisVolumeDownReq msg);
    void IsStreamingEnabledReq(IRelayAisControlSlave sender, RelayAisControl.IsStreamingEnabledReq msg);
  }

  /// <summary>
  /// The master side of RelayAisControl, where every request returns a pending request typed to its
  /// own response.
  /// </summary>
  public interface IRelayAisControlMaster : IProtocolCtrl
  {
    IPendingScalarRequest<RelayAisControl.GetAllAisRsp> SendGetAllAisReq(int timeout);
    /// <summary>
    /// Asks for the name of the AIS source with the given byte id.
    /// </summary>
    IPendingScalarRequest<RelayAisControl.GetAisNameRsp> SendGetAisNameReq(int timeout, byte aisSourceId);
    IPendingScalarRequest<RelayAisControl.GetAisSourceRsp> SendGetAisSourceReq(int timeout, byte aisSourceId);
    IPendingScalarRequest<RelayAisControl.AisSourceActivateRsp> SendAisSourceActivateReq(int timeout, byte aisSourceId);
    /// <summary>
    /// Unlike SendAisSourceActivateReq, this takes no aisSourceId, so the request names no source.
    /// </summary>
    IPendingScalarRequest<RelayAisControl.AisSourceDeactivateRsp> SendAisSourceDeactivateReq(int timeout);
    /// <summary>
    /// Carries the source id and the PhoneCallActionType to perform, and the reply uses
    /// PhoneCallActionResult rather than Result.
    /// </summary>
    IPendingScalarRequest<RelayAisControl.PhoneCallActionRsp> SendPhoneCallActionReq(int timeout, byte aisSourceId, RelayAisControl.PhoneCallActionType action);
    IPendingScalarRequest<RelayAisControl.AisVolumeUpRsp> SendAisVolumeUpReq(int timeout);
    IPendingScalarRequest<RelayAisControl.AisVolumeDownRsp> SendAisVolumeDownReq(int timeout);
    IPendingScalarRequest<RelayAisControl.IsStreamingEnabledRsp> SendIsStreamingEnabledReq(int timeout);
  }

  /// <summary>
  /// Receives the four RelayAisControl indications, each with the master that received it.
  /// </summary>
  public interface IRelayAisControlMasterCallbacks : IProtocolCtrlCallbacks
  {
    void AisChangeInd(IRelayAisControlMaster sender, RelayAisControl.AisChangeInd msg);
    void AisStateChangeInd(IRelayAisControlMaster sender, RelayAisControl.AisStateChangeInd msg);
    void BTMaxDeviceInd(IRelayAisControlMaster sender, RelayAisControl.BTMaxDeviceInd msg);
    void StreamingEnabledInd(IRelayAisControlMaster sender, RelayAisControl.StreamingEnabledInd msg);
  }


  /// <summary>
  /// RelayHiAbstraction has one request/response pair and no indications.
  /// </summary>
  public interface IRelayHiAbstractionMessageHandler
  {
    bool TryHandleGetObjectsReq(RelayHiAbstraction.GetObjectsReq msg);
    bool TryHandleGetObjectsRsp(RelayHiAbstraction.GetObjectsRsp msg);
  }

  public interface IRelayHiAbstractionSlave : IProtocolCtrl
  {
    /// <summary>
    /// Returns a HiReadoutResult status along with serializedData, a type nested in
    /// RelayHiAbstraction whose name is used here as written.
    /// </summary>
    void SendGetObjectsRsp(UInt16 sequenceId, RelayHiAbstraction.HiReadoutResult status, RelayHiAbstraction.serializedData serializedData);
  }

  public interface IRelayHiAbstractionSlaveCallbacks : IProtocolCtrlCallbacks
  {
    void GetObjectsReq(IRelayHiAbstractionSlave sender, RelayHiAbstraction.GetObjectsReq msg);
  }

  /// <summary>
  /// Declares the master's only RelayHiAbstraction request.
  /// </summary>
  public interface IRelayHiAbstractionMaster : IProtocolCtrl
  {
    /// <summary>
    /// Requests the objects named by an array of UInt16 ids, each 0 to 65535, from the HI side
    /// given by hiSelection.
    /// </summary>
    IPendingScalarRequest<RelayHiAbstraction.GetObjectsRsp> SendGetObjectsReq(int timeout, RelayHiAbstraction.HiSide hiSelection, UInt16[] objectIds);
  }


  /// <summary>
  /// Has ten RelayHiRemoteControl requests, their ten responses and two program-change indications.
  /// A class implementing this and IRelayHiRemoteControl_2MessageHandler gets same-named overloads
  /// that differ only in the namespace of their message types.
  /// </summary>
  public interface IRelayHiRemoteControlMessageHandler
  {
    bool TryHandleVolumeUpReq(RelayHiRemoteControl.VolumeUpReq msg);
    bool TryHandleVolumeDownReq(RelayHiRemoteControl.VolumeDownReq msg);
    bool TryHandleSetVolumeReq(RelayHiRemoteControl.SetVolumeReq msg);
    bool TryHandleMicMuteReq(RelayHiRemoteControl.MicMuteReq msg);
    bool TryHandleMicUnmuteReq(RelayHiRemoteControl.MicUnmuteReq msg);
    bool TryHandleSetZoomReq(RelayHiRemoteControl.SetZoomReq msg);
    bool TryHandleSetProgramNextReq(RelayHiRemoteControl.SetProgramNextReq msg);
    bool TryHandleSetProgramReq(RelayHiRemoteControl.SetProgramReq msg);
    bool TryHandleSendBeepReq(RelayHiRemoteControl.SendBeepReq msg);
    bool TryHandleSendBeep2Req(RelayHiRemoteControl.SendBeep2Req msg);
    bool TryHandleVolumeUpRsp(RelayHiRemoteControl.VolumeUpRsp msg);
    bool TryHandleVolumeDownRsp(RelayHiRemoteControl.VolumeDownRsp msg);
    bool TryHandleSetVolumeRsp(RelayHiRemoteControl.SetVolumeRsp msg);
    bool TryHandleMicMuteRsp(RelayHiRemoteControl.MicMuteRsp msg);
    bool TryHandleMicUnmuteRsp(RelayHiRemoteControl.MicUnmuteRsp msg);
    bool TryHandleSetZoomRsp(RelayHiRemoteControl.SetZoomRsp msg);
    bool TryHandleSetProgramNextRsp(RelayHiRemoteControl.SetProgramNextRsp msg);
    bool TryHandleSetProgramRsp(RelayHiRemoteControl.SetProgramRsp msg);
    bool TryHandleSendBeepRsp(RelayHiRemoteControl.SendBeepRsp msg);
    bool TryHandleSendBeep2Rsp(RelayHiRemoteControl.SendBeep2Rsp msg);
    bool TryHandleProgramChangeInd(RelayHiRemoteControl.ProgramChangeInd msg);
    bool TryHandleProgramChangeNextInd(RelayHiRemoteControl.ProgramChangeNextInd msg);
  }

  /// <summary>
  /// Every response carries only a RelayHiRemoteControl.Result status next to the sequenceId, and
  /// the two indications report program changes.
  /// </summary>
  public interface IRelayHiRemoteControlSlave : IProtocolCtrl
  {
    void SendVolumeUpRsp(UInt16 sequenceId, RelayHiRemoteControl.Result status);
    void SendVolumeDownRsp(UInt16 sequenceId, RelayHiRemoteControl.Result status);
    void SendSetVolumeRsp(UInt16 sequenceId, RelayHiRemoteControl.Result status);
    void SendMicMuteRsp(UInt16 sequenceId, RelayHiRemoteControl.Result status);
    void SendMicUnmuteRsp(UInt16 sequenceId, RelayHiRemoteControl.Result status);
    void SendSetZoomRsp(UInt16 sequenceId, RelayHiRemoteControl.Result status);
    void SendSetProgramNextRsp(UInt16 sequenceId, RelayHiRemoteControl.Result status);
    void SendSetProgramRsp(UInt16 sequenceId, RelayHiRemoteControl.Result status);
    void SendSendBeepRsp(UInt16 sequenceId, RelayHiRemoteControl.Result status);
    void SendSendBeep2Rsp(UInt16 sequenceId, RelayHiRemoteControl.Result status);
    /// <summary>
    /// Reports which end-user program became active and on which HI side, whereas
    /// SendProgramChangeNextInd gives only the side.
    /// </summary>
    void SendProgramChangeInd(RelayHiRemoteControl.HiSide hiSelection, RelayHiRemoteControl.EndUserProgramId endUserProgramId);
    void SendProgramChangeNextInd(RelayHiRemoteControl.HiSide hiSelection);
  }

  /// <summary>
  /// Takes one callback per RelayHiRemoteControl request; the reply goes through the response
  /// method with the matching name on sender.
  /// </summary>
  public interface IRelayHiRemoteControlSlaveCallbacks : IProtocolCtrlCallbacks
  {
    void VolumeUpReq(IRelayHiRemoteControlSlave sender, RelayHiRemoteControl.VolumeUpReq msg);
    void VolumeDownReq(IRelayHiRemoteControlSlave sender, RelayHiRemoteControl.VolumeDownReq msg);
    void SetVolumeReq(IRelayHiRemoteControlSlave sender, RelayHiRemoteControl.SetVolumeReq msg);
    void MicMuteReq(IRelayHiRemoteControlSlave sender, RelayHiRemoteControl.MicMuteReq msg);
    void MicUnmuteReq(IRelayHiRemoteControlSlave sender, RelayHiRemoteControl.MicUnmuteReq msg);
    void SetZoomReq(IRelayHiRemoteControlSlave sender, RelayHiRemoteControl.SetZoomReq msg);
    void SetProgramNextReq(IRelayHiRemoteControlSlave sender, RelayHiRemoteControl.SetProgramNextReq msg);
    void SetProgramReq(IRelayHiRemoteControlSlave sender, RelayHiRemoteControl.SetProgramReq msg);
    void SendBeepReq(IRelayHiRemoteControlSlave sender, RelayHiRemoteControl.SendBeepReq msg);
    void SendBeep2Req(IRelayHiRemoteControlSlave sender, RelayHiRemoteControl.SendBeep2Req msg);
  }

  /// <summary>
  /// The master side of RelayHiRemoteControl. Most requests take a HiSide selection, but SetZoom
  /// and SendBeep do not.
  /// </summary>
  public interface IRelayHiRemoteControlMaster : IProtocolCtrl
  {
    IPendingScalarRequest<RelayHiRemoteControl.VolumeUpRsp> SendVolumeUpReq(int timeout, RelayHiRemoteControl.HiSide hiSelection, RelayHiRemoteControl.VolType volumeType);
    IPendingScalarRequest<RelayHiRemoteControl.VolumeDownRsp> SendVolumeDownReq(int timeout, RelayHiRemoteControl.HiSide hiSelection, RelayHiRemoteControl.VolType volumeType);
    /// <summary>
    /// volumeStep is a signed byte, so the step ranges from -128 to 127.
    /// </summary>
    IPendingScalarRequest<RelayHiRemoteControl.SetVolumeRsp> SendSetVolumeReq(int timeout, RelayHiRemoteControl.HiSide hiSelection, RelayHiRemoteControl.VolType volumeType, SByte volumeStep);
    IPendingScalarRequest<RelayHiRemoteControl.MicMuteRsp> SendMicMuteReq(int timeout, RelayHiRemoteControl.HiSide hiSelection);
    IPendingScalarRequest<RelayHiRemoteControl.MicUnmuteRsp> SendMicUnmuteReq(int timeout, RelayHiRemoteControl.HiSide hiSelection);
    IPendingScalarRequest<RelayHiRemoteControl.SetZoomRsp> SendSetZoomReq(int timeout, RelayHiRemoteControl.ZoomPosition zoomPosition);
    IPendingScalarRequest<RelayHiRemoteControl.SetProgramNextRsp> SendSetProgramNextReq(int timeout, RelayHiRemoteControl.HiSide hiSelection);
    IPendingScalarRequest<RelayHiRemoteControl.SetProgramRsp> SendSetProgramReq(int timeout, RelayHiRemoteControl.HiSide hiSelection, RelayHiRemoteControl.EndUserProgramId endUserProgramId);
    /// <summary>
    /// Sends only a tone byte; SendSendBeep2Req below adds a HiSide to aim the beep at.
    /// </summary>
    IPendingScalarRequest<RelayHiRemoteControl.SendBeepRsp> SendSendBeepReq(int timeout, byte tone);
    IPendingScalarRequest<RelayHiRemoteControl.SendBeep2Rsp> SendSendBeep2Req(int timeout, RelayHiRemoteControl.HiSide hiSelection, byte tone);
  }

  /// <summary>
  /// Receives the two RelayHiRemoteControl program-change indications from the master's peer.
  /// </summary>
  public interface IRelayHiRemoteControlMasterCallbacks : IProtocolCtrlCallbacks
  {
    void ProgramChangeInd(IRelayHiRemoteControlMaster sender, RelayHiRemoteControl.ProgramChangeInd msg);
    void ProgramChangeNextInd(IRelayHiRemoteControlMaster sender, RelayHiRemoteControl.ProgramChangeNextInd msg);
  }


  /// <summary>
  /// Covers the same messages as IRelayHiRemoteControlMessageHandler minus SendBeep2, plus three
  /// balance-index request/response pairs. The message types are nested under
  /// RelayHiRemoteControl_2, so they are distinct from the RelayHiRemoteControl ones even where
  /// names match.
  /// </summary>
  public interface IRelayHiRemoteControl_2MessageHandler
  {
    bool TryHandleVolumeUpReq(RelayHiRemoteControl_2.VolumeUpReq msg);
    bool TryHandleVolumeDownReq(RelayHiRemoteControl_2.VolumeDownReq msg);
    bool TryHandleSetVolumeReq(RelayHiRemoteControl_2.SetVolumeReq msg);
    bool TryHandleMicMuteReq(RelayHiRemoteControl_2.MicMuteReq msg);
    bool TryHandleMicUnmuteReq(RelayHiRemoteControl_2.MicUnmuteReq msg);
    bool TryHandleSetZoomReq(RelayHiRemoteControl_2.SetZoomReq msg);
    bool TryHandleSetProgramNextReq(RelayHiRemoteControl_2.SetProgramNextReq msg);
    bool TryHandleSetProgramReq(RelayHiRemoteControl_2.SetProgramReq msg);
    bool TryHandleSendBeepReq(RelayHiRemoteControl_2.SendBeepReq msg);
    bool TryHandleBalanceIndexUpReq(RelayHiRemoteControl_2.BalanceIndexUpReq msg);
    bool TryHandleBalanceIndexDownReq(RelayHiRemoteControl_2.BalanceIndexDownReq msg);
    bool TryHandleSetBalanceIndexReq(RelayHiRemoteControl_2.SetBalanceIndexReq msg);
    bool TryHandleVolumeUpRsp(RelayHiRemoteControl_2.VolumeUpRsp msg);
    bool TryHandleVolumeDownRsp(RelayHiRemoteControl_2.VolumeDownRsp msg);
    bool TryHandleSetVolumeRsp(RelayHiRemoteControl_2.SetVolumeRsp msg);
    bool TryHandleMicMuteRsp(RelayHiRemoteControl_2.MicMuteRsp msg);
    bool TryHandleMicUnmuteRsp(RelayHiRemoteControl_2.MicUnmuteRsp msg);
    bool TryHandleSetZoomRsp(RelayHiRemoteControl_2.SetZoomRsp msg);
    bool TryHandleSetProgramNextRsp(RelayHiRemoteControl_2.SetProgramNextRsp msg);
    bool TryHandleSetProgramRsp(RelayHiRemoteControl_2.SetProgramRsp msg);
    bool TryHandleSendBeepRsp(RelayHiRemoteControl_2.SendBeepRsp msg);
    bool TryHandleBalanceIndexUpRsp(RelayHiRemoteControl_2.BalanceIndexUpRsp msg);
    bool TryHandleBalanceIndexDownRsp(RelayHiRemoteControl_2.BalanceIndexDownRsp msg);
    bool TryHandleSetBalanceIndexRsp(RelayHiRemoteControl_2.SetBalanceIndexRsp msg);
    bool TryHandleProgramChangeInd(RelayHiRemoteControl_2.ProgramChangeInd msg);
    bool TryHandleProgramChangeNextInd(RelayHiRemoteControl_2.ProgramChangeNextInd msg);
  }

  /// <summary>
  /// The enums here, such as HiSide, VolType, ZoomPosition and EndUserProgramId, are the
  /// RelayHiRemoteControl_2 types, so values from the other remote-control protocol will not
  /// convert implicitly.
  /// </summary>
  public interface IRelayHiRemoteControl_2Master : IProtocolCtrl
  {
    IPendingScalarRequest<RelayHiRemoteControl_2.VolumeUpRsp> SendVolumeUpReq(int timeout, RelayHiRemoteControl_2.HiSide hiSelection, RelayHiRemoteControl_2.VolType volumeType);
    IPendingScalarRequest<RelayHiRemoteControl_2.VolumeDownRsp> SendVolumeDownReq(int timeout, RelayHiRemoteControl_2.HiSide hiSelection, RelayHiRemoteControl_2.VolType volumeType);
    IPendingScalarRequest<RelayHiRemoteControl_2.SetVolumeRsp> SendSetVolumeReq(int timeout, RelayHiRemoteControl_2.HiSide hiSelection, RelayHiRemoteControl_2.VolType volumeType, SByte volumeStep);
    IPendingScalarRequest<RelayHiRemoteControl_2.MicMuteRsp> SendMicMuteReq(int timeout, RelayHiRemoteControl_2.HiSide hiSelection);
    IPendingScalarRequest<RelayHiRemoteControl_2.MicUnmuteRsp> SendMicUnmuteReq(int timeout, RelayHiRemoteControl_2.HiSide hiSelection);
    IPendingScalarRequest<RelayHiRemoteControl_2.SetZoomRsp> SendSetZoomReq(int timeout, RelayHiRemoteControl_2.ZoomPosition zoomPosition);
    IPendingScalarRequest<RelayHiRemoteControl_2.SetProgramNextRsp> SendSetProgramNextReq(int timeout, RelayHiRemoteControl_2.HiSide hiSelection);
    IPendingScalarRequest<RelayHiRemoteControl_2.SetProgramRsp> SendSetProgramReq(int timeout, RelayHiRemoteControl_2.HiSide hiSelection, RelayHiRemoteControl_2.EndUserProgramId endUserProgramId);
    /// <summary>
    /// Unlike SendSendBeepReq in the other remote-control protocol, this one takes a HiSide as well
    /// as the tone.
    /// </summary>
    IPendingScalarRequest<RelayHiRemoteControl_2.SendBeepRsp> SendSendBeepReq(int timeout, RelayHiRemoteControl_2.HiSide hiSelection, byte tone);
    IPendingScalarRequest<RelayHiRemoteControl_2.BalanceIndexUpRsp> SendBalanceIndexUpReq(int timeout);
    IPendingScalarRequest<RelayHiRemoteControl_2.BalanceIndexDownRsp> SendBalanceIndexDownReq(int timeout);
    /// <summary>
    /// Sets the balance index directly to a byte value from 0 to 255, while the up and down
    /// requests take no argument.
    /// </summary>
    IPendingScalarRequest<RelayHiRemoteControl_2.SetBalanceIndexRsp> SendSetBalanceIndexReq(int timeout, byte index);
  }

  /// <summary>
  /// Receives the two program-change indications of RelayHiRemoteControl_2, each with the master
  /// that received it.
  /// </summary>
  public interface IRelayHiRemoteControl_2MasterCallbacks : IProtocolCtrlCallbacks
  {
    void ProgramChangeInd(IRelayHiRemoteControl_2Master sender, RelayHiRemoteControl_2.ProgramChangeInd msg);
    void ProgramChangeNextInd(IRelayHiRemoteControl_2Master sender, RelayHiRemoteControl_2.ProgramChangeNextInd msg);
  }

}
