/*
 * Decodes and encodes a streaming program and its list of hearing-instrument features with the
 * protobuf-net reader and writer. A program carries an access type in field 2 and repeated feature
 * entries in field 3. Each feature nests inside layers of sub-messages, one layer per class level:
 * an interface wrapper, then the HiFeature base, then the HiStepFeature level, then a concrete
 * type. Each Read method walks one layer. It can swap in a more specific instance when a subtype
 * field arrives, or recurse into the next layer. Writers emit the subtype sub-message before the
 * base's own fields, so readers already hold an instance when base fields arrive.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using FittingDataTypes = global::Norlebex.MobileApps.FittingSerialization.DataTypes;
using HiFeatureTypes = global::Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures;
using InternalHiFeatureTypes = global::Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal;
using HiFeatureInterfaces = global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;
using FittingEnums = global::Norlebex.MobileApps.FittingSerialization.Data.Enums;

namespace Norlebex.MobileApps.FittingSerialization
{
    public sealed partial class RcAppBlobSerializer : TypeModel
    {
        // Highest value of the access type that is accepted on the wire.
        private const int MaxStreamingProgramAccessType = 10;

        /// <summary>
        /// Builds or fills a StreamingProgram from the current message. The object is created
        /// lazily on the first field header and registered with NoteObject, so the reader's object
        /// tracking sees it before any nested feature is read.
        /// </summary>
        private static FittingDataTypes.StreamingProgram Read(FittingDataTypes.StreamingProgram program, ProtoReader reader)
        {
            int field;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (program == null)
                {
                    program = new FittingDataTypes.StreamingProgram();
                    ProtoReader.NoteObject(program, reader);
                }

                if (field == 2)
                {
                    // Example: an incoming 10 is stored, while 11 or -1 fails through
                    // ThrowEnumException before the property is touched.
                    int accessType = reader.ReadInt32();
                    if (accessType < 0 || accessType > MaxStreamingProgramAccessType)
                    {
                        reader.ThrowEnumException(typeof(FittingEnums.StreamingProgramAccessType), accessType);
                    }
                    program.StreamingProgramAccessType = (FittingEnums.StreamingProgramAccessType)accessType;
                }
                else if (field == 3)
                {
                    // Entries are appended to the existing list when there is one. When there is
                    // none, a new list is created and attached only after reading. If field 3
                    // entries are not contiguous, this branch runs again and the second run
                    // appends to the list the first run attached.
                    IList<HiFeatureInterfaces.IHiFeature> features = program.HiFeaturesList;
                    IList<HiFeatureInterfaces.IHiFeature> originalFeatures = features;
                    if (features == null)
                    {
                        features = new List<HiFeatureInterfaces.IHiFeature>();
                    }

                    // The field number is saved so that TryReadFieldHeader consumes only further
                    // consecutive entries of field 3. Example: three field-3 headers in a row are
                    // read as three iterations of one do/while pass.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Each element starts from null, so every entry produces its own feature
                        // object rather than merging into a previous one.
                        HiFeatureInterfaces.IHiFeature feature = Read((HiFeatureInterfaces.IHiFeature)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        features.Add(feature);
                    } while (reader.TryReadFieldHeader(fieldNumber));

                    // The assignment runs only for a newly created list; a list that already
                    // existed was filled in place.
                    if (!ReferenceEquals(originalFeatures, features))
                    {
                        program.HiFeaturesList = features;
                    }
                }
                else
                {
                    // Unknown field numbers are skipped, so extra fields on the wire do not stop
                    // decoding.
                    reader.SkipField();
                }
            }

            // An empty program message still yields a registered, default-constructed
            // StreamingProgram instead of null.
            if (program == null)
            {
                program = new FittingDataTypes.StreamingProgram();
                ProtoReader.NoteObject(program, reader);
            }
            return program;
        }

        /// <summary>
        /// Encodes the interface-level wrapper: a HiFeature is written as a nested sub-message in
        /// field 1, and the nested writer adds the deeper layers.
        /// </summary>
        private static void Write(HiFeatureInterfaces.IHiFeature value, ProtoWriter writer)
        {
            InternalHiFeatureTypes.HiFeature feature = value as InternalHiFeatureTypes.HiFeature;
            if (feature != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(feature, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            else if (value.GetType() != typeof(HiFeatureInterfaces.IHiFeature))
            {
                // Any value that is not a HiFeature goes to ThrowUnexpectedSubtype instead of
                // being silently dropped.
                ThrowUnexpectedSubtype(typeof(HiFeatureInterfaces.IHiFeature), value.GetType());
            }
        }

        /// <summary>
        /// Reads the interface-level wrapper. The only field it interprets is field 1, which holds
        /// the HiFeature layer. With a null starting value, the instance must come from that nested
        /// read; if no field 1 arrives, the calls below report that no instance can be created.
        /// </summary>
        private static HiFeatureInterfaces.IHiFeature Read(HiFeatureInterfaces.IHiFeature feature, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    // An existing object that is not a HiFeature cannot continue at the deeper
                    // layer, so it goes to ThrowCannotCreateInstance.
                    if (feature != null && !(feature is InternalHiFeatureTypes.HiFeature))
                    {
                        ThrowCannotCreateInstance(typeof(InternalHiFeatureTypes.HiFeature));
                        feature = (HiFeatureInterfaces.IHiFeature)ProtoReader.Merge(reader, feature, null);
                    }

                    // The cast passes null through unchanged, leaving creation to the HiFeature
                    // reader.
                    InternalHiFeatureTypes.HiFeature current = (InternalHiFeatureTypes.HiFeature)feature;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    InternalHiFeatureTypes.HiFeature result = Read(current, reader);
                    ProtoReader.EndSubItem(token, reader);
                    feature = result;
                    continue;
                }

                // Any other field before an instance exists is reported rather than skipped,
                // because there would be nothing to return.
                if (feature == null)
                {
                    ThrowCannotCreateInstance(typeof(HiFeatureInterfaces.IHiFeature));
                }
                reader.SkipField();
            }

            if (feature == null)
            {
                ThrowCannotCreateInstance(typeof(HiFeatureInterfaces.IHiFeature));
            }
            return feature;
        }

        /// <summary>
        /// Writes the HiFeature layer. At most one subtype branch applies, checked in the order
        /// zoom (3), step (6), mute (14), cros mute (16). The chosen subtype is emitted first, and
        /// then the base-level constraints.
        /// </summary>
        private static void Write(InternalHiFeatureTypes.HiFeature feature, ProtoWriter writer)
        {
            SubItemToken token;
            InternalHiFeatureTypes.HiEnumFeature<FittingEnums.ZoomPosition> zoomFeature = feature as InternalHiFeatureTypes.HiEnumFeature<FittingEnums.ZoomPosition>;
            InternalHiFeatureTypes.HiStepFeature stepFeature = feature as InternalHiFeatureTypes.HiStepFeature;
            HiFeatureTypes.MuteFeature muteFeature = feature as HiFeatureTypes.MuteFeature;
            HiFeatureTypes.CrosMuteFeature crosMuteFeature = feature as HiFeatureTypes.CrosMuteFeature;

            // A type matching none of the branches below is accepted only if it is exactly
            // HiFeature. Any other runtime type goes to ThrowUnexpectedSubtype.
            if (zoomFeature != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write(zoomFeature, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            else if (stepFeature != null)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write(stepFeature, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            else if (muteFeature != null)
            {
                ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write(muteFeature, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            else if (crosMuteFeature != null)
            {
                ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write(crosMuteFeature, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            else if (feature.GetType() != typeof(InternalHiFeatureTypes.HiFeature))
            {
                ThrowUnexpectedSubtype(typeof(InternalHiFeatureTypes.HiFeature), feature.GetType());
            }

            // Constraints are written only when non-zero. Example: a value of 0 produces no bytes,
            // and on reading the property then keeps whatever the created instance already holds.
            FittingEnums.HiFeatureConstraints constraints = feature.HiFeatureConstraints;
            if (constraints != default(FittingEnums.HiFeatureConstraints))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)constraints, writer);
            }
        }

        /// <summary>
        /// Reads the HiFeature layer, dispatching subtype fields to the matching nested reader.
        /// That reader returns the instance, which becomes the current feature.
        /// </summary>
        private static InternalHiFeatureTypes.HiFeature Read(InternalHiFeatureTypes.HiFeature feature, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                SubItemToken token;
                if (field == 2)
                {
                    if (feature == null)
                    {
                        ThrowCannotCreateInstance(typeof(InternalHiFeatureTypes.HiFeature));
                    }
                    // Field 2 needs an instance already. That holds because the writer puts the
                    // subtype sub-message before this field; with the order reversed, this check
                    // fails.
                    feature.HiFeatureConstraints = (FittingEnums.HiFeatureConstraints)reader.ReadInt32();
                }
                else if (field == 3)
                {
                    // For the zoom and step branches, an existing instance of a different
                    // HiFeature type is reported through ThrowCannotCreateInstance. No replacement
                    // instance is constructed for these two branches.
                    if (feature != null && !(feature is InternalHiFeatureTypes.HiEnumFeature<FittingEnums.ZoomPosition>))
                    {
                        ThrowCannotCreateInstance(typeof(InternalHiFeatureTypes.HiEnumFeature<FittingEnums.ZoomPosition>));
                        feature = (InternalHiFeatureTypes.HiFeature)ProtoReader.Merge(reader, feature, null);
                    }

                    InternalHiFeatureTypes.HiEnumFeature<FittingEnums.ZoomPosition> zoomFeature = (InternalHiFeatureTypes.HiEnumFeature<FittingEnums.ZoomPosition>)feature;
                    token = ProtoReader.StartSubItem(reader);
                    InternalHiFeatureTypes.HiEnumFeature<FittingEnums.ZoomPosition> result = Read(zoomFeature, reader);
                    ProtoReader.EndSubItem(token, reader);
                    feature = result;
                }
                else if (field == 6)
                {
                    if (feature != null && !(feature is InternalHiFeatureTypes.HiStepFeature))
                    {
                        ThrowCannotCreateInstance(typeof(InternalHiFeatureTypes.HiStepFeature));
                        feature = (InternalHiFeatureTypes.HiFeature)ProtoReader.Merge(reader, feature, null);
                    }

                    InternalHiFeatureTypes.HiStepFeature stepFeature = (InternalHiFeatureTypes.HiStepFeature)feature;
                    token = ProtoReader.StartSubItem(reader);
                    InternalHiFeatureTypes.HiStepFeature result = Read(stepFeature, reader);
                    ProtoReader.EndSubItem(token, reader);
                    feature = result;
                }
                else if (field == 14)
                {
                    // Here an existing feature of another HiFeature type is turned into a
                    // MuteFeature. A new MuteFeature is registered with NoteObject, and Merge
                    // carries the existing object's state over into it before the mute-specific
                    // fields are read.
                    if (feature != null && !(feature is HiFeatureTypes.MuteFeature))
                    {
                        HiFeatureTypes.MuteFeature replacement = new HiFeatureTypes.MuteFeature();
                        ProtoReader.NoteObject(replacement, reader);
                        feature = (InternalHiFeatureTypes.HiFeature)ProtoReader.Merge(reader, feature, replacement);
                    }

                    HiFeatureTypes.MuteFeature muteFeature = (HiFeatureTypes.MuteFeature)feature;
                    token = ProtoReader.StartSubItem(reader);
                    HiFeatureTypes.MuteFeature result = Read(muteFeature, reader);
                    ProtoReader.EndSubItem(token, reader);
                    feature = result;
                }
                else if (field == 16)
                {
                    if (feature != null && !(feature is HiFeatureTypes.CrosMuteFeature))
                    {
                        HiFeatureTypes.CrosMuteFeature replacement = new HiFeatureTypes.CrosMuteFeature();
                        ProtoReader.NoteObject(replacement, reader);
                        feature = (InternalHiFeatureTypes.HiFeature)ProtoReader.Merge(reader, feature, replacement);
                    }

                    HiFeatureTypes.CrosMuteFeature crosMuteFeature = (HiFeatureTypes.CrosMuteFeature)feature;
                    token = ProtoReader.StartSubItem(reader);
                    HiFeatureTypes.CrosMuteFeature result = Read(crosMuteFeature, reader);
                    ProtoReader.EndSubItem(token, reader);
                    feature = result;
                }
                else
                {
                    if (feature == null)
                    {
                        ThrowCannotCreateInstance(typeof(InternalHiFeatureTypes.HiFeature));
                    }
                    // Unknown fields are skipped only once an instance exists, matching the rule
                    // in the interface-level reader.
                    reader.SkipField();
                }
            }

            // An empty sub-message, or one with no subtype field, leaves the feature null and is
            // reported here.
            if (feature == null)
            {
                ThrowCannotCreateInstance(typeof(InternalHiFeatureTypes.HiFeature));
            }
            return feature;
        }

        /// <summary>
        /// Writes the step layer. The concrete subtype (output 11, smart focus 12, cros balance 18)
        /// goes first, then the four step values in fields 7 to 10.
        /// </summary>
        private static void Write(InternalHiFeatureTypes.HiStepFeature feature, ProtoWriter writer)
        {
            SubItemToken token;
            HiFeatureTypes.OutputFeature outputFeature = feature as HiFeatureTypes.OutputFeature;
            HiFeatureTypes.SmartFocusFeature smartFocusFeature = feature as HiFeatureTypes.SmartFocusFeature;
            HiFeatureTypes.CrosBalanceFeature crosBalanceFeature = feature as HiFeatureTypes.CrosBalanceFeature;

            if (outputFeature != null)
            {
                ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write(outputFeature, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            else if (smartFocusFeature != null)
            {
                ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write(smartFocusFeature, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            else if (crosBalanceFeature != null)
            {
                ProtoWriter.WriteFieldHeader(18, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write(crosBalanceFeature, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            else if (feature.GetType() != typeof(InternalHiFeatureTypes.HiStepFeature))
            {
                ThrowUnexpectedSubtype(typeof(InternalHiFeatureTypes.HiStepFeature), feature.GetType());
            }

            // Each step value is written only when non-zero. Example: MinStep 0, MaxStep 5,
            // InitialStep 2, StepSize 1 emits only fields 8, 9 and 10.
            int minStep = feature.MinStep;
            if (minStep != 0)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
                ProtoWriter.WriteInt32(minStep, writer);
            }

            int maxStep = feature.MaxStep;
            if (maxStep != 0)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
                ProtoWriter.WriteInt32(maxStep, writer);
            }

            int initialStep = feature.InitialStep;
            if (initialStep != 0)
            {
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
                ProtoWriter.WriteInt32(initialStep, writer);
            }

            int stepSize = feature.StepSize;
            if (stepSize != 0)
            {
                ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
                ProtoWriter.WriteInt32(stepSize, writer);
            }
        }

        /// <summary>
        /// Reads the step layer. Fields 7 to 10 need an instance already, which the subtype field
        /// written first provides.
        /// </summary>
        private static InternalHiFeatureTypes.HiStepFeature Read(InternalHiFeatureTypes.HiStepFeature feature, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                SubItemToken token;
                // The range check groups the four step fields under one null check, then routes by
                // number: 7 to MinStep, 8 to MaxStep, 9 to InitialStep, and 10 to StepSize.
                if (field >= 7 && field <= 10)
                {
                    if (feature == null)
                    {
                        ThrowCannotCreateInstance(typeof(InternalHiFeatureTypes.HiStepFeature));
                    }

                    int value = reader.ReadInt32();
                    if (field == 7)
                    {
                        feature.MinStep = value;
                    }
                    else if (field == 8)
                    {
                        feature.MaxStep = value;
                    }
                    else if (field == 9)
                    {
                        feature.InitialStep = value;
                    }
                    else
                    {
                        feature.StepSize = value;
                    }
                }
                else if (field == 11)
                {
                    // As in the mute branch, another step type already present is carried over
                    // into a new OutputFeature with Merge. The smart focus and cros balance
                    // branches below follow the same pattern.
                    if (feature != null && !(feature is HiFeatureTypes.OutputFeature))
                    {
                        HiFeatureTypes.OutputFeature replacement = new HiFeatureTypes.OutputFeature();
                        ProtoReader.NoteObject(replacement, reader);
                        feature = (InternalHiFeatureTypes.HiStepFeature)ProtoReader.Merge(reader, feature, replacement);
                    }

                    HiFeatureTypes.OutputFeature outputFeature = (HiFeatureTypes.OutputFeature)feature;
                    token = ProtoReader.StartSubItem(reader);
                    HiFeatureTypes.OutputFeature result = Read(outputFeature, reader);
                    ProtoReader.EndSubItem(token, reader);
                    feature = result;
                }
                else if (field == 12)
                {
                    if (feature != null && !(feature is HiFeatureTypes.SmartFocusFeature))
                    {
                        HiFeatureTypes.SmartFocusFeature replacement = new HiFeatureTypes.SmartFocusFeature();
                        ProtoReader.NoteObject(replacement, reader);
                        feature = (InternalHiFeatureTypes.HiStepFeature)ProtoReader.Merge(reader, feature, replacement);
                    }

                    HiFeatureTypes.SmartFocusFeature smartFocusFeature = (HiFeatureTypes.SmartFocusFeature)feature;
                    token = ProtoReader.StartSubItem(reader);
                    HiFeatureTypes.SmartFocusFeature result = Read(smartFocusFeature, reader);
                    ProtoReader.EndSubItem(token, reader);
                    feature = result;
                }
                else if (field == 18)
                {
                    if (feature != null && !(feature is HiFeatureTypes.CrosBalanceFeature))
                    {
                        HiFeatureTypes.CrosBalanceFeature replacement = new HiFeatureTypes.CrosBalanceFeature();
                        ProtoReader.NoteObject(replacement, reader);
                        feature = (InternalHiFeatureTypes.HiStepFeature)ProtoReader.Merge(reader, feature, replacement);
                    }

                    HiFeatureTypes.CrosBalanceFeature crosBalanceFeature = (HiFeatureTypes.CrosBalanceFeature)feature;
                    token = ProtoReader.StartSubItem(reader);
                    HiFeatureTypes.CrosBalanceFeature result = Read(crosBalanceFeature, reader);
                    ProtoReader.EndSubItem(token, reader);
                    feature = result;
                }
                else
                {
                    // Unknown fields are skipped only once an instance exists.
                    if (feature == null)
                    {
                        ThrowCannotCreateInstance(typeof(InternalHiFeatureTypes.HiStepFeature));
                    }
                    reader.SkipField();
                }
            }

            // A step sub-message that never named a concrete subtype leaves the feature null and
            // is reported here.
            if (feature == null)
            {
                ThrowCannotCreateInstance(typeof(InternalHiFeatureTypes.HiStepFeature));
            }
            return feature;
        }

        /// <summary>
        /// Writes no fields, so a CrosBalanceFeature appears as an empty field 18 sub-message; its
        /// step values are written by the HiStepFeature writer after it returns.
        /// </summary>
        private static void Write(HiFeatureTypes.CrosBalanceFeature feature, ProtoWriter writer)
        {
        }
    }
}
