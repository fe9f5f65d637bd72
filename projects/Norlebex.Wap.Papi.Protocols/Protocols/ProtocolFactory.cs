/*
 * Maps a protocol interface type either to its protocol category and side, or to a new concrete
 * link-layer client object. Translate and Create each compare the given Type for exact equality
 * against the same ordered list of Master/Slave interface pairs, so a new interface needs a branch
 * in both. Translate yields a PtclTypes and PtclDirection pair. Create builds the matching class
 * from the link layer, id generator, log and exception factory. Create first checks or supplies
 * the callback object, then SafeCast narrows it to the callbacks interface that class takes.
 * SwitchSide gives the opposite end of a direction. No state is kept between calls, so they can be
 * made in any order.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using System;
    using Lib;
    using LinkLayer;
    using Protocols.Common;

    /// <summary>
    /// The class has no fields, so one instance can serve any number of Create calls. The two
    /// static helpers need no instance at all.
    /// </summary>
    public class ProtocolFactory : IProtocolFactory
    {
        /// <summary>
        /// Sets both out values for a recognised interface and returns at once. For any other Type
        /// it throws, and the caller never gets usable values. Matching uses Type equality, so only
        /// the exact interface listed is accepted. A class that implements ILinkControlMaster, or
        /// an interface derived from it, falls through every test to the final throw. For example,
        /// typeof(IConfigSlave) yields PtclTypes.Config with PtclDirection.Slave.
        /// </summary>
        public static void Translate(Type ifType, out PtclTypes type, out PtclDirection dir)
        {
            // A null Type is rejected here. Without this check every comparison below would be
            // false, and the final throw would then read ifType.Name on a null reference.
            Guard.ArgumentNotNull(ifType, "ifType");

            // too much code for a switch statement
            if (ifType == typeof(ILinkControlMaster))
            {
                // Each Master interface sets the category it shares with its Slave twin, plus
                // PtclDirection.Master. Within a pair only the direction differs.
                type = PtclTypes.LinkControl;
                dir = PtclDirection.Master;
                // The branches are separate if statements, not an else chain. Without this return,
                // control would run on past the remaining tests, none of which can match, and
                // reach the throw at the end.
                return;
            }

            if (ifType == typeof(ILinkControlSlave))
            {
                // The Slave branch of a pair differs from the Master branch only in the direction.
                // Translate never produces PtclDirection.MasterSlave, although SwitchSide accepts
                // it.
                type = PtclTypes.LinkControl;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IDeviceControlMaster))
            {
                type = PtclTypes.DeviceControl;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IDeviceControlSlave))
            {
                type = PtclTypes.DeviceControl;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IAccessoryMaster))
            {
                // Accessory and AccessoryInfo are separate categories, tested far apart. Order
                // makes no difference to the result because each test is an exact type equality,
                // not a name-prefix match.
                type = PtclTypes.Accessory;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IAccessorySlave))
            {
                type = PtclTypes.Accessory;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IRemoteExceptionMaster))
            {
                type = PtclTypes.RemoteException;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IRemoteExceptionSlave))
            {
                type = PtclTypes.RemoteException;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IFileTransferMaster))
            {
                type = PtclTypes.FileTransfer;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IFileTransferSlave))
            {
                type = PtclTypes.FileTransfer;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IStreamMaster))
            {
                // Stream, RelayStreamer and RelayStreamer_2 are three distinct categories. An
                // IStreamMaster never matches the relay branches, and the reverse holds too.
                type = PtclTypes.Stream;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IStreamSlave))
            {
                type = PtclTypes.Stream;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IFittingMaster))
            {
                type = PtclTypes.Fitting;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IFittingSlave))
            {
                type = PtclTypes.Fitting;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(ITestAppMaster))
            {
                // The TestApp pair is mapped like the others. Translate has no flag or lookup that
                // leaves any listed interface out.
                type = PtclTypes.TestApp;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(ITestAppSlave))
            {
                type = PtclTypes.TestApp;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IConfigMaster))
            {
                // Config follows the same naming rule. For example, IConfigMaster becomes Config
                // plus Master, and IConfigSlave becomes Config plus Slave.
                type = PtclTypes.Config;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IConfigSlave))
            {
                type = PtclTypes.Config;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IAccessoryInfoMaster))
            {
                type = PtclTypes.AccessoryInfo;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IAccessoryInfoSlave))
            {
                type = PtclTypes.AccessoryInfo;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(ICustomActionMaster))
            {
                type = PtclTypes.CustomAction;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(ICustomActionSlave))
            {
                type = PtclTypes.CustomAction;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IEngBatteryMaster))
            {
                // From here on come pairs whose names start with Eng, and later Ifari and Relay,
                // all in the same two-branch shape. To add a pair, copy both branches here and
                // both in Create. The named PtclTypes member must exist, or the file won't
                // compile.
                type = PtclTypes.EngBattery;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IEngBatterySlave))
            {
                type = PtclTypes.EngBattery;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IEngCrashHandlerMaster))
            {
                type = PtclTypes.EngCrashHandler;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IEngCrashHandlerSlave))
            {
                type = PtclTypes.EngCrashHandler;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IRelayAisControlMaster))
            {
                // This Relay pair sits among the Eng pairs. Position in the list changes only how
                // many comparisons run before a hit, never which category comes out.
                type = PtclTypes.RelayAisControl;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IRelayAisControlSlave))
            {
                type = PtclTypes.RelayAisControl;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IEngAudioMaster))
            {
                type = PtclTypes.EngAudio;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IEngAudioSlave))
            {
                type = PtclTypes.EngAudio;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IEngBluetoothMaster))
            {
                type = PtclTypes.EngBluetooth;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IEngBluetoothSlave))
            {
                type = PtclTypes.EngBluetooth;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IEngMarconiMaster))
            {
                type = PtclTypes.EngMarconi;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IEngMarconiSlave))
            {
                type = PtclTypes.EngMarconi;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IEngWiproMaster))
            {
                type = PtclTypes.EngWipro;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IEngWiproSlave))
            {
                type = PtclTypes.EngWipro;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IEngGenericMaster))
            {
                // The Eng generic pair has its own category. It is not a fallback for other Eng
                // interfaces, which still need their own branches.
                type = PtclTypes.EngGeneric;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IEngGenericSlave))
            {
                type = PtclTypes.EngGeneric;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IEngPilotOne2Master))
            {
                type = PtclTypes.EngPilotOne2;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IEngPilotOne2Slave))
            {
                type = PtclTypes.EngPilotOne2;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IEngComPilot2Master))
            {
                type = PtclTypes.EngComPilot2;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IEngComPilot2Slave))
            {
                type = PtclTypes.EngComPilot2;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IEngICube2Master))
            {
                type = PtclTypes.EngICube2;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IEngICube2Slave))
            {
                type = PtclTypes.EngICube2;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IEngBarionMaster))
            {
                type = PtclTypes.EngBarion;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IEngBarionSlave))
            {
                type = PtclTypes.EngBarion;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IIfariAudioMaster))
            {
                // The Ifari group mirrors many Eng names, but each maps to its own Ifari-prefixed
                // category. An Ifari interface never yields an Eng category.
                type = PtclTypes.IfariAudio;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IIfariAudioSlave))
            {
                type = PtclTypes.IfariAudio;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IIfariBatteryMaster))
            {
                type = PtclTypes.IfariBattery;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IIfariBatterySlave))
            {
                type = PtclTypes.IfariBattery;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IIfariBluetoothMaster))
            {
                type = PtclTypes.IfariBluetooth;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IIfariBluetoothSlave))
            {
                type = PtclTypes.IfariBluetooth;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IIfariMarconiMaster))
            {
                type = PtclTypes.IfariMarconi;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IIfariMarconiSlave))
            {
                type = PtclTypes.IfariMarconi;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IIfariWiproMaster))
            {
                type = PtclTypes.IfariWipro;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IIfariWiproSlave))
            {
                type = PtclTypes.IfariWipro;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IIfariGenericMaster))
            {
                // As with the Eng generic pair, the Ifari generic pair is just one more exact
                // match and catches nothing else.
                type = PtclTypes.IfariGeneric;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IIfariGenericSlave))
            {
                type = PtclTypes.IfariGeneric;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IIfariNeckloopMaster))
            {
                type = PtclTypes.IfariNeckloop;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IIfariNeckloopSlave))
            {
                type = PtclTypes.IfariNeckloop;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IIfariPilotOne2Master))
            {
                type = PtclTypes.IfariPilotOne2;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IIfariPilotOne2Slave))
            {
                type = PtclTypes.IfariPilotOne2;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IIfariComPilot2Master))
            {
                type = PtclTypes.IfariComPilot2;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IIfariComPilot2Slave))
            {
                type = PtclTypes.IfariComPilot2;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IIfariICube2Master))
            {
                type = PtclTypes.IfariICube2;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IIfariICube2Slave))
            {
                type = PtclTypes.IfariICube2;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IIfariNanoComMaster))
            {
                type = PtclTypes.IfariNanoCom;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IIfariNanoComSlave))
            {
                type = PtclTypes.IfariNanoCom;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(ILyric3WandUiMaster))
            {
                type = PtclTypes.Lyric3WandUi;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(ILyric3WandUiSlave))
            {
                type = PtclTypes.Lyric3WandUi;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(ILyric3HiFittingMaster))
            {
                type = PtclTypes.Lyric3HiFitting;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(ILyric3HiFittingSlave))
            {
                type = PtclTypes.Lyric3HiFitting;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IEngNanoComMaster))
            {
                // This Eng pair is listed after the Ifari group rather than with the other Eng
                // pairs. The result is the same as if it were placed there.
                type = PtclTypes.EngNanoCom;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IEngNanoComSlave))
            {
                type = PtclTypes.EngNanoCom;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IRelayStreamerMaster))
            {
                type = PtclTypes.RelayStreamer;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IRelayStreamerSlave))
            {
                type = PtclTypes.RelayStreamer;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IRelayHiRemoteControlMaster))
            {
                type = PtclTypes.RelayHiRemoteControl;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IRelayHiRemoteControlSlave))
            {
                type = PtclTypes.RelayHiRemoteControl;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IRelayStreamerInfoMaster))
            {
                type = PtclTypes.RelayStreamerInfo;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IRelayStreamerInfoSlave))
            {
                type = PtclTypes.RelayStreamerInfo;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IRelayStreamer_2Master))
            {
                // The underscore-and-digit suffix stays in the category name, so RelayStreamer_2
                // and RelayStreamer are different results.
                type = PtclTypes.RelayStreamer_2;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IRelayStreamer_2Slave))
            {
                type = PtclTypes.RelayStreamer_2;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IRelayHiRemoteControl_2Master))
            {
                type = PtclTypes.RelayHiRemoteControl_2;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IRelayHiRemoteControl_2Slave))
            {
                type = PtclTypes.RelayHiRemoteControl_2;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IRelayHiAbstractionMaster))
            {
                // The RelayHiAbstraction pair is handled like any other. Nothing here ties it to
                // the RelayHiRemoteControl categories.
                type = PtclTypes.RelayHiAbstraction;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IRelayHiAbstractionSlave))
            {
                type = PtclTypes.RelayHiAbstraction;
                dir = PtclDirection.Slave;
                return;
            }

            if (ifType == typeof(IRelayVersionMaster))
            {
                // RelayVersion is the last pair tested. A Type past this point is unknown to
                // Translate.
                type = PtclTypes.RelayVersion;
                dir = PtclDirection.Master;
                return;
            }

            if (ifType == typeof(IRelayVersionSlave))
            {
                type = PtclTypes.RelayVersion;
                dir = PtclDirection.Slave;
                return;
            }

            // Reached only when no branch matched. Type.Name is the short name without namespace,
            // so the message shows only that part of the unknown interface.
            throw new ArgumentException(Format.Invariant("don't know hot to translate '{0}'", ifType.Name));
        }

        /// <summary>
        /// Gives the direction the peer uses. Master becomes Slave and Slave becomes Master, so
        /// applying it twice returns the input. MasterSlave stays as it is. Any value outside these
        /// three, such as an integer cast to PtclDirection, throws ArgumentException.
        /// </summary>
        public static PtclDirection SwitchSide(PtclDirection direction)
        {
            switch (direction)
            {
                // If a local end is Master, the remote end is Slave. This pairs with Translate,
                // where each interface pair gives one direction for each end.
                case PtclDirection.Master:
                    return PtclDirection.Slave;
                case PtclDirection.Slave:
                    return PtclDirection.Master;
                // A MasterSlave end takes both roles, so its peer is also MasterSlave. Translate
                // never produces this value, so it can reach here only from other callers.
                case PtclDirection.MasterSlave:
                    return PtclDirection.MasterSlave;
                default:
                    // The message includes the rejected direction value, which lets an unexpected
                    // enum value be seen in logs.
                    throw new ArgumentException(Format.Invariant("don't know how to handle '{0}'", direction));
            }
        }

        /// <summary>
        /// Builds the concrete protocol object for ifType and returns it as an ILinkLayerClient.
        /// Each branch passes linkLayer, idGen, log and exceptionFactory straight to the
        /// constructor. It also passes the callbacks, after SafeCast narrows them to the type that
        /// class takes. For every Slave interface and for some Master interfaces, a null callbacks
        /// throws ArgumentException. The other Master interfaces get a fresh default callbacks
        /// object. An unknown ifType throws once all tests have failed.
        /// </summary>
        public ILinkLayerClient Create(
            Type ifType,
            ILinkLayer linkLayer,
            IIdGenerator idGen,
            ILog log,
            IExceptionFactory exceptionFactory,
            IProtocolCtrlCallbacks callbacks = null)
        {
            // Of the four service arguments, linkLayer is the only one not checked here. It
            // reaches the constructor exactly as given.
            Guard.ArgumentNotNull(ifType, "ifType");
            Guard.ArgumentNotNull(idGen, "idGen");
            Guard.ArgumentNotNull(log, "log");
            // These guards run before any type test, so a null log fails even when ifType is not a
            // known interface.
            Guard.ArgumentNotNull(exceptionFactory, "exceptionFactory");

            // too much code for a switch statement
            if (ifType == typeof(ILinkControlMaster))
            {
                // There is no default for ILinkControlMaster. A null callbacks throws here, and an
                // object of the wrong type throws later in SafeCast.
                if (callbacks == null)
                {
                    // Every branch that requires callbacks uses this same message pattern, naming
                    // the interface so the caller knows which protocol lacked them.
                    throw new ArgumentException("The subprotocol ILinkControlMaster needs an explicit callback implementation");
                }

                // The null check above means SafeCast's own null guard can't trip here. SafeCast
                // only rejects an object that doesn't implement ILinkControlMasterCallbacks, for
                // example one that only implements IConfigMasterCallbacks.
                return new LinkControlMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<ILinkControlMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(ILinkControlSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol ILinkControlSlave needs an explicit callback implementation");
                }

                // A Slave gets callbacks of the Slave interface. A Master's callbacks object
                // therefore fails the cast here unless it also implements
                // ILinkControlSlaveCallbacks.
                return new LinkControlSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<ILinkControlSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IDeviceControlMaster))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IDeviceControlMaster needs an explicit callback implementation");
                }

                return new DeviceControlMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IDeviceControlMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IDeviceControlSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IDeviceControlSlave needs an explicit callback implementation");
                }

                return new DeviceControlSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IDeviceControlSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IAccessoryMaster))
            {
                // The first branch that fills in a default. A new AccessoryMasterCallbacks is
                // created on each call, so two instances built without callbacks never share one.
                // Reassigning the parameter changes only the local copy, not the caller's
                // argument.
                if (callbacks == null)
                {
                    callbacks = new AccessoryMasterCallbacks();
                }

                // The default also passes through SafeCast, so its type is checked at run time
                // just like a caller-supplied object.
                return new AccessoryMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IAccessoryMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IAccessorySlave))
            {
                // Slave branches never create a default. Every Slave interface in this method
                // requires callbacks, even where its Master twin has a default.
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IAccessorySlave needs an explicit callback implementation");
                }

                return new AccessorySlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IAccessorySlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IRemoteExceptionMaster))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IRemoteExceptionMaster needs an explicit callback implementation");
                }

                return new RemoteExceptionMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IRemoteExceptionMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IRemoteExceptionSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IRemoteExceptionSlave needs an explicit callback implementation");
                }

                return new RemoteExceptionSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IRemoteExceptionSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IFileTransferMaster))
            {
                if (callbacks == null)
                {
                    // Each default class is named after the callbacks interface without its
                    // leading I. Here FileTransferMasterCallbacks pairs with
                    // IFileTransferMasterCallbacks.
                    callbacks = new FileTransferMasterCallbacks();
                }

                return new FileTransferMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IFileTransferMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IFileTransferSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IFileTransferSlave needs an explicit callback implementation");
                }

                return new FileTransferSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IFileTransferSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IStreamMaster))
            {
                if (callbacks == null)
                {
                    // Masters without a default, like this one, act like the Slave branches when
                    // callbacks is null.
                    throw new ArgumentException("The subprotocol IStreamMaster needs an explicit callback implementation");
                }

                return new StreamMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IStreamMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IStreamSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IStreamSlave needs an explicit callback implementation");
                }

                return new StreamSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IStreamSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IFittingMaster))
            {
                if (callbacks == null)
                {
                    // The fitting master has no default either, so callers of this interface must
                    // always pass callbacks.
                    throw new ArgumentException("The subprotocol IFittingMaster needs an explicit callback implementation");
                }

                return new FittingMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IFittingMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IFittingSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IFittingSlave needs an explicit callback implementation");
                }

                return new FittingSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IFittingSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(ITestAppMaster))
            {
                if (callbacks == null)
                {
                    // TestApp requires callbacks on both sides.
                    throw new ArgumentException("The subprotocol ITestAppMaster needs an explicit callback implementation");
                }

                return new TestAppMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<ITestAppMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(ITestAppSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol ITestAppSlave needs an explicit callback implementation");
                }

                return new TestAppSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<ITestAppSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IConfigMaster))
            {
                if (callbacks == null)
                {
                    // The config master falls back to a fresh ConfigMasterCallbacks, so creating
                    // it with only the four service arguments works.
                    callbacks = new ConfigMasterCallbacks();
                }

                return new ConfigMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IConfigMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IConfigSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IConfigSlave needs an explicit callback implementation");
                }

                return new ConfigSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IConfigSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IAccessoryInfoMaster))
            {
                if (callbacks == null)
                {
                    // AccessoryInfo has a default on the Master side like Accessory does. Its
                    // Slave below still requires one.
                    callbacks = new AccessoryInfoMasterCallbacks();
                }

                return new AccessoryInfoMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IAccessoryInfoMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IAccessoryInfoSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IAccessoryInfoSlave needs an explicit callback implementation");
                }

                return new AccessoryInfoSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IAccessoryInfoSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(ICustomActionMaster))
            {
                if (callbacks == null)
                {
                    // The custom action master also gets a default, made new for each call.
                    callbacks = new CustomActionMasterCallbacks();
                }

                return new CustomActionMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<ICustomActionMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(ICustomActionSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol ICustomActionSlave needs an explicit callback implementation");
                }

                return new CustomActionSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<ICustomActionSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngBatteryMaster))
            {
                if (callbacks == null)
                {
                    // From here on, each Eng Master branch supplies a default, and each Eng Slave
                    // branch throws on null.
                    callbacks = new EngBatteryMasterCallbacks();
                }

                return new EngBatteryMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngBatteryMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngBatterySlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IEngBatterySlave needs an explicit callback implementation");
                }

                return new EngBatterySlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngBatterySlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngCrashHandlerMaster))
            {
                if (callbacks == null)
                {
                    callbacks = new EngCrashHandlerMasterCallbacks();
                }

                return new EngCrashHandlerMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngCrashHandlerMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngCrashHandlerSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IEngCrashHandlerSlave needs an explicit callback implementation");
                }

                return new EngCrashHandlerSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngCrashHandlerSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IRelayAisControlMaster))
            {
                if (callbacks == null)
                {
                    // This Relay master sits among the Eng pairs but needs explicit callbacks.
                    // Unlike the Eng masters around it, it has no fallback.
                    throw new ArgumentException("The subprotocol IRelayAisControlMaster needs an explicit callback implementation");
                }

                return new RelayAisControlMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IRelayAisControlMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IRelayAisControlSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IRelayAisControlSlave needs an explicit callback implementation");
                }

                return new RelayAisControlSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IRelayAisControlSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngAudioMaster))
            {
                if (callbacks == null)
                {
                    callbacks = new EngAudioMasterCallbacks();
                }

                return new EngAudioMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngAudioMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngAudioSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IEngAudioSlave needs an explicit callback implementation");
                }

                return new EngAudioSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngAudioSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngBluetoothMaster))
            {
                if (callbacks == null)
                {
                    callbacks = new EngBluetoothMasterCallbacks();
                }

                return new EngBluetoothMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngBluetoothMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngBluetoothSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IEngBluetoothSlave needs an explicit callback implementation");
                }

                return new EngBluetoothSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngBluetoothSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngMarconiMaster))
            {
                if (callbacks == null)
                {
                    callbacks = new EngMarconiMasterCallbacks();
                }

                return new EngMarconiMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngMarconiMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngMarconiSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IEngMarconiSlave needs an explicit callback implementation");
                }

                return new EngMarconiSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngMarconiSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngWiproMaster))
            {
                if (callbacks == null)
                {
                    callbacks = new EngWiproMasterCallbacks();
                }

                return new EngWiproMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngWiproMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngWiproSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IEngWiproSlave needs an explicit callback implementation");
                }

                return new EngWiproSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngWiproSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngGenericMaster))
            {
                if (callbacks == null)
                {
                    // The Eng generic master gets its own default class. Other Eng masters do not
                    // share it.
                    callbacks = new EngGenericMasterCallbacks();
                }

                return new EngGenericMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngGenericMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngGenericSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IEngGenericSlave needs an explicit callback implementation");
                }

                return new EngGenericSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngGenericSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngPilotOne2Master))
            {
                if (callbacks == null)
                {
                    callbacks = new EngPilotOne2MasterCallbacks();
                }

                return new EngPilotOne2Master(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngPilotOne2MasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngPilotOne2Slave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IEngPilotOne2Slave needs an explicit callback implementation");
                }

                return new EngPilotOne2Slave(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngPilotOne2SlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngComPilot2Master))
            {
                if (callbacks == null)
                {
                    callbacks = new EngComPilot2MasterCallbacks();
                }

                return new EngComPilot2Master(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngComPilot2MasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngComPilot2Slave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IEngComPilot2Slave needs an explicit callback implementation");
                }

                return new EngComPilot2Slave(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngComPilot2SlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngICube2Master))
            {
                if (callbacks == null)
                {
                    callbacks = new EngICube2MasterCallbacks();
                }

                return new EngICube2Master(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngICube2MasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngICube2Slave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IEngICube2Slave needs an explicit callback implementation");
                }

                return new EngICube2Slave(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngICube2SlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngBarionMaster))
            {
                if (callbacks == null)
                {
                    callbacks = new EngBarionMasterCallbacks();
                }

                return new EngBarionMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngBarionMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngBarionSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IEngBarionSlave needs an explicit callback implementation");
                }

                return new EngBarionSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngBarionSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariAudioMaster))
            {
                if (callbacks == null)
                {
                    // Every Ifari Master branch from here through the NanoCom one supplies a
                    // default. Every Ifari Slave requires callbacks.
                    callbacks = new IfariAudioMasterCallbacks();
                }

                return new IfariAudioMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariAudioMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariAudioSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IIfariAudioSlave needs an explicit callback implementation");
                }

                return new IfariAudioSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariAudioSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariBatteryMaster))
            {
                if (callbacks == null)
                {
                    callbacks = new IfariBatteryMasterCallbacks();
                }

                return new IfariBatteryMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariBatteryMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariBatterySlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IIfariBatterySlave needs an explicit callback implementation");
                }

                return new IfariBatterySlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariBatterySlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariBluetoothMaster))
            {
                if (callbacks == null)
                {
                    callbacks = new IfariBluetoothMasterCallbacks();
                }

                return new IfariBluetoothMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariBluetoothMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariBluetoothSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IIfariBluetoothSlave needs an explicit callback implementation");
                }

                return new IfariBluetoothSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariBluetoothSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariMarconiMaster))
            {
                if (callbacks == null)
                {
                    callbacks = new IfariMarconiMasterCallbacks();
                }

                return new IfariMarconiMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariMarconiMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariMarconiSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IIfariMarconiSlave needs an explicit callback implementation");
                }

                return new IfariMarconiSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariMarconiSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariWiproMaster))
            {
                if (callbacks == null)
                {
                    callbacks = new IfariWiproMasterCallbacks();
                }

                return new IfariWiproMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariWiproMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariWiproSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IIfariWiproSlave needs an explicit callback implementation");
                }

                return new IfariWiproSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariWiproSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariGenericMaster))
            {
                if (callbacks == null)
                {
                    callbacks = new IfariGenericMasterCallbacks();
                }

                return new IfariGenericMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariGenericMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariGenericSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IIfariGenericSlave needs an explicit callback implementation");
                }

                return new IfariGenericSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariGenericSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariNeckloopMaster))
            {
                if (callbacks == null)
                {
                    // The neckloop master follows the Ifari default pattern, with a new object on
                    // each call.
                    callbacks = new IfariNeckloopMasterCallbacks();
                }

                return new IfariNeckloopMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariNeckloopMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariNeckloopSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IIfariNeckloopSlave needs an explicit callback implementation");
                }

                return new IfariNeckloopSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariNeckloopSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariPilotOne2Master))
            {
                if (callbacks == null)
                {
                    callbacks = new IfariPilotOne2MasterCallbacks();
                }

                return new IfariPilotOne2Master(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariPilotOne2MasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariPilotOne2Slave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IIfariPilotOne2Slave needs an explicit callback implementation");
                }

                return new IfariPilotOne2Slave(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariPilotOne2SlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariComPilot2Master))
            {
                if (callbacks == null)
                {
                    callbacks = new IfariComPilot2MasterCallbacks();
                }

                return new IfariComPilot2Master(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariComPilot2MasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariComPilot2Slave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IIfariComPilot2Slave needs an explicit callback implementation");
                }

                return new IfariComPilot2Slave(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariComPilot2SlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariICube2Master))
            {
                if (callbacks == null)
                {
                    callbacks = new IfariICube2MasterCallbacks();
                }

                return new IfariICube2Master(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariICube2MasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariICube2Slave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IIfariICube2Slave needs an explicit callback implementation");
                }

                return new IfariICube2Slave(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariICube2SlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariNanoComMaster))
            {
                if (callbacks == null)
                {
                    callbacks = new IfariNanoComMasterCallbacks();
                }

                return new IfariNanoComMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariNanoComMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IIfariNanoComSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IIfariNanoComSlave needs an explicit callback implementation");
                }

                return new IfariNanoComSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IIfariNanoComSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(ILyric3WandUiMaster))
            {
                if (callbacks == null)
                {
                    // Unlike the Master branches around it, this one has no default and throws on
                    // null.
                    throw new ArgumentException("The subprotocol ILyric3WandUiMaster needs an explicit callback implementation");
                }

                return new Lyric3WandUiMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<ILyric3WandUiMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(ILyric3WandUiSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol ILyric3WandUiSlave needs an explicit callback implementation");
                }

                return new Lyric3WandUiSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<ILyric3WandUiSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(ILyric3HiFittingMaster))
            {
                if (callbacks == null)
                {
                    // This master does get a default, even though the wand UI master just above
                    // does not.
                    callbacks = new Lyric3HiFittingMasterCallbacks();
                }

                return new Lyric3HiFittingMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<ILyric3HiFittingMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(ILyric3HiFittingSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol ILyric3HiFittingSlave needs an explicit callback implementation");
                }

                return new Lyric3HiFittingSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<ILyric3HiFittingSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngNanoComMaster))
            {
                if (callbacks == null)
                {
                    // This Eng master is listed after the Ifari group but keeps the Eng pattern:
                    // default on the Master side, required on the Slave side.
                    callbacks = new EngNanoComMasterCallbacks();
                }

                return new EngNanoComMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngNanoComMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IEngNanoComSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IEngNanoComSlave needs an explicit callback implementation");
                }

                return new EngNanoComSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IEngNanoComSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IRelayStreamerMaster))
            {
                if (callbacks == null)
                {
                    // The RelayStreamer, RelayHiRemoteControl and their _2 masters all require
                    // callbacks. A null value fails here.
                    throw new ArgumentException("The subprotocol IRelayStreamerMaster needs an explicit callback implementation");
                }

                return new RelayStreamerMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IRelayStreamerMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IRelayStreamerSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IRelayStreamerSlave needs an explicit callback implementation");
                }

                return new RelayStreamerSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IRelayStreamerSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IRelayHiRemoteControlMaster))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IRelayHiRemoteControlMaster needs an explicit callback implementation");
                }

                return new RelayHiRemoteControlMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IRelayHiRemoteControlMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IRelayHiRemoteControlSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IRelayHiRemoteControlSlave needs an explicit callback implementation");
                }

                return new RelayHiRemoteControlSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IRelayHiRemoteControlSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IRelayStreamerInfoMaster))
            {
                if (callbacks == null)
                {
                    // The streamer info master is one of the Relay masters with a default, unlike
                    // the streamer master above.
                    callbacks = new RelayStreamerInfoMasterCallbacks();
                }

                return new RelayStreamerInfoMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IRelayStreamerInfoMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IRelayStreamerInfoSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IRelayStreamerInfoSlave needs an explicit callback implementation");
                }

                return new RelayStreamerInfoSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IRelayStreamerInfoSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IRelayStreamer_2Master))
            {
                if (callbacks == null)
                {
                    // The _2 streamer master has no default, just like RelayStreamerMaster.
                    throw new ArgumentException("The subprotocol IRelayStreamer_2Master needs an explicit callback implementation");
                }

                return new RelayStreamer_2Master(linkLayer, idGen, log, exceptionFactory, SafeCast<IRelayStreamer_2MasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IRelayStreamer_2Slave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IRelayStreamer_2Slave needs an explicit callback implementation");
                }

                return new RelayStreamer_2Slave(linkLayer, idGen, log, exceptionFactory, SafeCast<IRelayStreamer_2SlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IRelayHiRemoteControl_2Master))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IRelayHiRemoteControl_2Master needs an explicit callback implementation");
                }

                return new RelayHiRemoteControl_2Master(linkLayer, idGen, log, exceptionFactory, SafeCast<IRelayHiRemoteControl_2MasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IRelayHiRemoteControl_2Slave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IRelayHiRemoteControl_2Slave needs an explicit callback implementation");
                }

                return new RelayHiRemoteControl_2Slave(linkLayer, idGen, log, exceptionFactory, SafeCast<IRelayHiRemoteControl_2SlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IRelayHiAbstractionMaster))
            {
                if (callbacks == null)
                {
                    // The abstraction master falls back to a new
                    // RelayHiAbstractionMasterCallbacks.
                    callbacks = new RelayHiAbstractionMasterCallbacks();
                }

                return new RelayHiAbstractionMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IRelayHiAbstractionMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IRelayHiAbstractionSlave))
            {
                if (callbacks == null)
                {
                    throw new ArgumentException("The subprotocol IRelayHiAbstractionSlave needs an explicit callback implementation");
                }

                return new RelayHiAbstractionSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IRelayHiAbstractionSlaveCallbacks>(callbacks));
            }

            if (ifType == typeof(IRelayVersionMaster))
            {
                if (callbacks == null)
                {
                    // The last default in the method. RelayVersionMaster can be built without
                    // callbacks.
                    callbacks = new RelayVersionMasterCallbacks();
                }

                return new RelayVersionMaster(linkLayer, idGen, log, exceptionFactory, SafeCast<IRelayVersionMasterCallbacks>(callbacks));
            }

            if (ifType == typeof(IRelayVersionSlave))
            {
                if (callbacks == null)
                {
                    // The last Slave branch, which also requires callbacks, like every other Slave
                    // here.
                    throw new ArgumentException("The subprotocol IRelayVersionSlave needs an explicit callback implementation");
                }

                return new RelayVersionSlave(linkLayer, idGen, log, exceptionFactory, SafeCast<IRelayVersionSlaveCallbacks>(callbacks));
            }

            // Reached only when ifType matched no branch and the argument guards have passed.
            // Translate and Create list the same interfaces, so any type Translate accepts also
            // finds a branch here.
            throw new ArgumentException(Format.Invariant("don't know how to instantiate '{0}'", ifType.Name));
        }

        /// <summary>
        /// Narrows the callbacks object to the interface a constructor needs. A mismatch becomes an
        /// ArgumentException naming both types, instead of a null reaching the constructor. The
        /// class constraint on T is what lets the as operator be used.
        /// </summary>
        private static T SafeCast<T>(object value) where T : class
        {
            // In Create, every call arrives with a non-null value. Each branch has either thrown
            // on null or put a default in its place, so this guard matters only for other uses.
            Guard.ArgumentNotNull(value, "value");

            // The as operator yields null rather than throwing when value does not implement T.
            // The next check turns that null into an error.
            T result = value as T;

            if (result == null)
            {
                // GetType().Name reports the runtime class of the object passed. The message
                // therefore shows both the expected interface and the class received.
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', receivied: '{1}'", typeof(T).Name, value.GetType().Name));
            }

            // The same reference comes back, typed as T.
            return result;
        }
    }
}
