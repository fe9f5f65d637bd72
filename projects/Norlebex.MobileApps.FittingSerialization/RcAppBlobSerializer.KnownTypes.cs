/*
 * Provides the numbering and per-type dispatch for a protobuf-net `TypeModel` that reads and
 * writes rc-app blob data. A static table gives each handled type a number. Concrete data classes
 * reuse the number of their matching interface, and all the hearing-instrument feature classes
 * share one number. `Serialize` and `Deserialize` switch on a key from 0 to 38 and cast the
 * untyped value to the type for that case before handing it to a typed `Write` or `Read` overload.
 * `Deserialize` also substitutes a default value when it is given null for the value-like cases.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Norlebex.MobileApps.FittingSerialization.Data.DataTypes;
using Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures;
using Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;
using Norlebex.MobileApps.FittingSerialization.DataTypes;
using Norlebex.MobileApps.FittingSerialization.Serialization.RcAppBlob.ProtocolBuffers;

namespace Norlebex.MobileApps.FittingSerialization
{
    /// <summary>
    /// A serializer for application compatibility info objects and rc-app blob serializable adapters 
    /// in the classes <see cref="ProtocolBufferSerializationApplicationCompatibilityInfoOnlyWrapper"/> 
    /// and <see cref="ProtocolBufferSerializationWrapper"/> respectively.
    /// </summary>
    public sealed partial class RcAppBlobSerializer : TypeModel
    {
        #region Constructors

        /// <summary>
        /// Runs once, before the first use of the class. Once it has run, `knownTypes` holds 39
        /// type-to-number pairs whose numbers match case labels in `Serialize` and `Deserialize`.
        /// </summary>
        static RcAppBlobSerializer()
        {
            // The capacity of 39 equals the number of `Add` calls below. `Dictionary.Add` throws
            // on a repeated type, so registering a type twice here would make the type initializer
            // fail.
            knownTypes = new Dictionary<Type, int>(39);
            // Concrete blob classes get the numbers of their interfaces (20, 21, 22), not the 0 to
            // 2 of their own switch cases, so a concrete instance is routed through the interface
            // case.
            knownTypes.Add(typeof(RcAppBlobApplicationCompatibilityInfoOnly), 20);
            knownTypes.Add(typeof(RcAppBlobVersionOnly), 21);
            knownTypes.Add(typeof(RcAppBlob), 22);
            knownTypes.Add(typeof(ApplicationCompatibilityInfo), 23);
            // Same scheme for the fitting configuration classes: 25 and 26 are the
            // `IFittingConfiguration` and `IHiFittingConfiguration` cases.
            knownTypes.Add(typeof(FittingConfiguration), 25);
            knownTypes.Add(typeof(HiFittingConfiguration), 26);
            knownTypes.Add(typeof(Program), 30);
            knownTypes.Add(typeof(StreamingProgram), 31);
            // Every feature class, including the closed generic `HiEnumFeature<ZoomPosition>`,
            // maps to 32. Adding a new feature class here with 32 sends it through the
            // `IHiFeature` case.
            knownTypes.Add(typeof(HiFeature), 32);
            knownTypes.Add(typeof(HiStepFeature), 32);
            knownTypes.Add(typeof(CrosBalanceFeature), 32);
            knownTypes.Add(typeof(OutputFeature), 32);
            knownTypes.Add(typeof(SmartFocusFeature), 32);
            knownTypes.Add(typeof(MuteFeature), 32);
            knownTypes.Add(typeof(CrosMuteFeature), 32);
            knownTypes.Add(typeof(HiEnumFeature<ZoomPosition>), 32);
            knownTypes.Add(typeof(ZoomControlFeature), 32);
            // The three wrapper classes are registered under the same numbers as their own switch
            // cases, 17 to 19.
            knownTypes.Add(typeof(ProtocolBufferSerializationApplicationCompatibilityInfoOnlyWrapper), 17);
            knownTypes.Add(typeof(ProtocolBufferSerializationVersionOnlyWrapper), 18);
            knownTypes.Add(typeof(ProtocolBufferSerializationWrapper), 19);
            knownTypes.Add(typeof(IRcAppBlobApplicationCompatibilityInfoOnly), 20);
            knownTypes.Add(typeof(IRcAppBlobVersionOnly), 21);
            knownTypes.Add(typeof(IRcAppBlob), 22);
            knownTypes.Add(typeof(IApplicationCompatibilityInfo), 23);
            // `SerializableVersion` and the enum-like types below each have their own number,
            // equal to their own case label.
            knownTypes.Add(typeof(SerializableVersion), 24);
            knownTypes.Add(typeof(IFittingConfiguration), 25);
            knownTypes.Add(typeof(IHiFittingConfiguration), 26);
            knownTypes.Add(typeof(HiAssignmentType), 27);
            knownTypes.Add(typeof(Side), 28);
            knownTypes.Add(typeof(PrivateLabel), 29);
            knownTypes.Add(typeof(IProgram), 30);
            knownTypes.Add(typeof(IStreamingProgram), 31);
            knownTypes.Add(typeof(IHiFeature), 32);
            knownTypes.Add(typeof(ProgramType), 33);
            knownTypes.Add(typeof(ProgramId), 34);
            knownTypes.Add(typeof(ProgramIconId), 35);
            knownTypes.Add(typeof(StreamingProgramAccessType), 36);
            knownTypes.Add(typeof(HiFeatureConstraints), 37);
            knownTypes.Add(typeof(ZoomPosition), 38);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Serializes the provided object according to described by key.
        /// </summary>
        protected override void Serialize(int key, object value, ProtoWriter writer)
        {
            // Selects the typed `Write` overload by key. A key outside 0 to 38 matches no case, so
            // nothing is written and no error is raised. A value whose runtime type does not fit
            // the cast for its key throws `InvalidCastException`.
            switch (key)
            {
                // Cases 0 to 16 cast to the concrete classes. The numbers in `knownTypes` point
                // those classes at cases 20 to 32 instead.
                case 0: Write((RcAppBlobApplicationCompatibilityInfoOnly)value, writer); break;
                case 1: Write((RcAppBlobVersionOnly)value, writer); break;
                case 2: Write((RcAppBlob)value, writer); break;
                case 3: Write((ApplicationCompatibilityInfo)value, writer); break;
                case 4: Write((FittingConfiguration)value, writer); break;
                case 5: Write((HiFittingConfiguration)value, writer); break;
                case 6: Write((Program)value, writer); break;
                case 7: Write((StreamingProgram)value, writer); break;
                case 8: Write((HiFeature)value, writer); break;
                case 9: Write((HiStepFeature)value, writer); break;
                case 10: Write((CrosBalanceFeature)value, writer); break;
                case 11: Write((OutputFeature)value, writer); break;
                case 12: Write((SmartFocusFeature)value, writer); break;
                case 13: Write((MuteFeature)value, writer); break;
                case 14: Write((CrosMuteFeature)value, writer); break;
                case 15: Write((HiEnumFeature<ZoomPosition>)value, writer); break;
                case 16: Write((ZoomControlFeature)value, writer); break;
                // Wrapper cases. These are the only concrete classes whose registered number
                // selects their own case.
                case 17: Write((ProtocolBufferSerializationApplicationCompatibilityInfoOnlyWrapper)value, writer); break;
                case 18: Write((ProtocolBufferSerializationVersionOnlyWrapper)value, writer); break;
                case 19: Write((ProtocolBufferSerializationWrapper)value, writer); break;
                // Interface cases 20 to 26. The concrete classes registered with these numbers are
                // written through these overloads.
                case 20: Write((IRcAppBlobApplicationCompatibilityInfoOnly)value, writer); break;
                case 21: Write((IRcAppBlobVersionOnly)value, writer); break;
                case 22: Write((IRcAppBlob)value, writer); break;
                case 23: Write((IApplicationCompatibilityInfo)value, writer); break;
                case 24: Write((SerializableVersion)value, writer); break;
                case 25: Write((IFittingConfiguration)value, writer); break;
                case 26: Write((IHiFittingConfiguration)value, writer); break;
                // Enum-like cases 27 to 29 and 33 to 38 unbox the value directly. Unlike in
                // `Deserialize`, null is not guarded against here.
                case 27: Write((HiAssignmentType)value, writer); break;
                case 28: Write((Side)value, writer); break;
                case 29: Write((PrivateLabel)value, writer); break;
                case 30: Write((IProgram)value, writer); break;
                case 31: Write((IStreamingProgram)value, writer); break;
                case 32: Write((IHiFeature)value, writer); break;
                case 33: Write((ProgramType)value, writer); break;
                case 34: Write((ProgramId)value, writer); break;
                case 35: Write((ProgramIconId)value, writer); break;
                case 36: Write((StreamingProgramAccessType)value, writer); break;
                case 37: Write((HiFeatureConstraints)value, writer); break;
                case 38: Write((ZoomPosition)value, writer); break;
            }
        }

        /// <summary> 
        /// Applies a protocol-buffer reader to an existing value (or may return a new instance)
        ///  according to described by key.
        /// </summary> 
        protected override object Deserialize(int key, object value, ProtoReader source)
        {
            // Mirrors `Serialize`. The result of the selected `Read` overload is returned boxed as
            // `object`, so the caller gets either the updated value or a new instance.
            switch (key)
            {
                // Casting null to these class and interface types is allowed, so a null value
                // reaches `Read` unchanged and that overload decides whether to create an
                // instance.
                case 0: return Read((RcAppBlobApplicationCompatibilityInfoOnly)value, source);
                case 1: return Read((RcAppBlobVersionOnly)value, source);
                case 2: return Read((RcAppBlob)value, source);
                case 3: return Read((ApplicationCompatibilityInfo)value, source);
                case 4: return Read((FittingConfiguration)value, source);
                case 5: return Read((HiFittingConfiguration)value, source);
                case 6: return Read((Program)value, source);
                case 7: return Read((StreamingProgram)value, source);
                case 8: return Read((HiFeature)value, source);
                case 9: return Read((HiStepFeature)value, source);
                case 10: return Read((CrosBalanceFeature)value, source);
                case 11: return Read((OutputFeature)value, source);
                case 12: return Read((SmartFocusFeature)value, source);
                case 13: return Read((MuteFeature)value, source);
                case 14: return Read((CrosMuteFeature)value, source);
                case 15: return Read((HiEnumFeature<ZoomPosition>)value, source);
                case 16: return Read((ZoomControlFeature)value, source);
                case 17: return Read((ProtocolBufferSerializationApplicationCompatibilityInfoOnlyWrapper)value, source);
                case 18: return Read((ProtocolBufferSerializationVersionOnlyWrapper)value, source);
                case 19: return Read((ProtocolBufferSerializationWrapper)value, source);
                case 20: return Read((IRcAppBlobApplicationCompatibilityInfoOnly)value, source);
                case 21: return Read((IRcAppBlobVersionOnly)value, source);
                case 22: return Read((IRcAppBlob)value, source);
                case 23: return Read((IApplicationCompatibilityInfo)value, source);
                case 24: return Read((SerializableVersion)value, source);
                case 25: return Read((IFittingConfiguration)value, source);
                case 26: return Read((IHiFittingConfiguration)value, source);
                // Casting null to one of these types would throw, so null is replaced by the
                // default of the type first. For example, key 28 with a null value calls
                // `Read(default(Side), source)`, while a boxed `Side` is passed on as it is.
                case 27: return value != null ? Read((HiAssignmentType)value, source) : Read(default(HiAssignmentType), source);
                case 28: return value != null ? Read((Side)value, source) : Read(default(Side), source);
                case 29: return value != null ? Read((PrivateLabel)value, source) : Read(default(PrivateLabel), source);
                case 30: return Read((IProgram)value, source);
                case 31: return Read((IStreamingProgram)value, source);
                // All feature classes are read through the `IHiFeature` overload when their
                // registered number, 32, is used.
                case 32: return Read((IHiFeature)value, source);
                case 33: return value != null ? Read((ProgramType)value, source) : Read(default(ProgramType), source);
                case 34: return value != null ? Read((ProgramId)value, source) : Read(default(ProgramId), source);
                case 35: return value != null ? Read((ProgramIconId)value, source) : Read(default(ProgramIconId), source);
                case 36: return value != null ? Read((StreamingProgramAccessType)value, source) : Read(default(StreamingProgramAccessType), source);
                case 37: return value != null ? Read((HiFeatureConstraints)value, source) : Read(default(HiFeatureConstraints), source);
                case 38: return value != null ? Read((ZoomPosition)value, source) : Read(default(ZoomPosition), source);
                // An unknown key returns null without reading anything from `source`.
                default: return null;
            }
        }

        #endregion Methods
    }
}
