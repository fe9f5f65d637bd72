/*
 * Reads and writes a fitting configuration, its enums and its program entries in the protobuf wire
 * format, using protobuf-net's ProtoReader and ProtoWriter. Values typed by an interface are
 * wrapped: the interface Read and Write place the concrete object inside field 1 as a nested
 * sub-item, and the concrete Read and Write handle the real fields. The concrete configuration's
 * Write emits fields 2 to 8. Its Read dispatches on each field header and hands lists, nested
 * programs and the version to the overloads that the static type of each argument selects. Every
 * nested value is bracketed by a matched StartSubItem and EndSubItem pair, which keeps the reader
 * and writer aligned on message boundaries.
 */
using System;
using Norlebex.MobileApps.FittingSerialization.Data.DataTypes;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;
using Norlebex.MobileApps.FittingSerialization.DataTypes;
using System.Collections.Generic;
using ProtoBuf.Meta;

namespace Norlebex.MobileApps.FittingSerialization
{
    
    #pragma warning disable CS1591, CS0612, CS3021, IDE1006
    public sealed partial class RcAppBlobSerializer : TypeModel{
    /// <summary>
    /// Reads an interface-typed configuration stored as a wrapper message in which field 1 holds
    /// the concrete HiFittingConfiguration as a sub-item and any other field is skipped. A null
    /// input is passed on as null to the concrete Read, which creates the object. A non-null input
    /// of another class is replaced first. If the wrapper ends with no field 1 and no object was
    /// given, ThrowCannotCreateInstance is called, because an interface cannot be instantiated.
    /// Repeated field 1 entries are read into the same object, so later entries are added to
    /// earlier ones.
    /// </summary>
    private static Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IHiFittingConfiguration Read(Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IHiFittingConfiguration configuration, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, and that
            // ends the loop.
            while ((field = reader.ReadFieldHeader()) > 0)switch (field)
                {
                    case 1:
                        // The cast below needs configuration to be null or a
                        // HiFittingConfiguration. A non-null object of another class is therefore
                        // swapped for a new concrete instance, and Merge combines that instance
                        // with the old object.
                        if ((object)(((object)configuration)) != null && (((object)configuration) is global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration) != true)
                        {
                            global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration created = new global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration();
                            // NoteObject registers the new instance with the reader before Merge
                            // runs and before any nested data is read into it.
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            configuration= (global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IHiFittingConfiguration)global::ProtoBuf.ProtoReader.Merge(reader, (object)(configuration), (object)(created));
                        }
                        
                        var fittingConfiguration= ((global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration)(object)(configuration));
                        {
                            // StartSubItem limits the reader to the nested message's length, so
                            // the concrete Read's field loop stops at the end of that message.
                            // EndSubItem must follow to restore the outer message position.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // The result replaces configuration even when the input was null, so a
                            // new object created by the concrete Read is what this method returns.
                            configuration = (global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration)Read(fittingConfiguration, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        break;
                    default:
                    // An unknown field arriving before any object exists cannot be answered with a
                    // new interface instance, so the call throws instead of skipping the field.
                    if ((object)(configuration) == null)
                    {
                        global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IHiFittingConfiguration));
                        configuration = default;
                    }

                    // SkipField consumes the unknown field's payload according to its wire type,
                    // so the loop can continue with the next header.
                    reader.SkipField();
                    break;
                }

            // Reached when the wrapper had no field 1 and no object was passed in, for example an
            // empty sub-item with a null input.
            if ((object)(configuration) == null)
            {
                global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IHiFittingConfiguration));
                configuration = default;
            }

            return configuration;
        }
        /// <summary>
        /// Writes the concrete configuration as fields 2 to 8. Each list element becomes its own
        /// length-delimited entry under the same field number, so an empty or null list writes
        /// nothing. Side and PrivateLabel are left out when they are Left and None, and HiType and the
        /// version are left out when null. A reader then keeps whatever value its target object
        /// already has for them.
        /// </summary>
        private static void Write(global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration configuration, global::ProtoBuf.ProtoWriter writer)
        {
            // Each element goes through the IProgram wrapper Write, which nests the concrete
            // program under its own field 1 inside this field 2 entry.
            global::System.Collections.Generic.IList <Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IProgram> programs = (global::System.Collections.Generic.IList <Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IProgram>)configuration.ProgramsList;
            if (programs != null)
            {
                var programItems = programs;
                foreach (global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IProgram program in programItems)
                {
                    // WireType.String is the length-delimited type used for nested messages. The
                    // sub-item token lets the writer record the element's length so a reader can
                    // find where it ends.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken programToken = global::ProtoBuf.ProtoWriter.StartSubItem(program, writer);
                    Write(program, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(programToken, writer);
                }
            }
            // Streaming programs go to field 3 in the same way, through the overload for
            // IStreamingProgram.
            global::System.Collections.Generic.IList <Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IStreamingProgram> streamingPrograms = (global::System.Collections.Generic.IList <Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IStreamingProgram>)configuration.StreamingProgramsList;
            if (streamingPrograms != null)
            {
                var streamingItems = streamingPrograms;
                foreach (global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IStreamingProgram streamingProgram in streamingItems)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken streamingToken = global::ProtoBuf.ProtoWriter.StartSubItem(streamingProgram, writer);
                    Write(streamingProgram, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(streamingToken, writer);
                }
            }
            // The cast is to List rather than IList, so GlobalFeaturesList must return a List of
            // IHiFeature or null for this cast to succeed.
            global::System.Collections.Generic.List <Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal.IHiFeature> features = (global::System.Collections.Generic.List <Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal.IHiFeature>)configuration.GlobalFeaturesList;
            if (features != null)
            {
                var featureItems = features;
                foreach (global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal.IHiFeature feature in featureItems)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken featureToken = global::ProtoBuf.ProtoWriter.StartSubItem(feature, writer);
                    Write(feature, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(featureToken, writer);
                }
            }
            global::Norlebex.MobileApps.FittingSerialization.Data.Enums.Side side= (global::Norlebex.MobileApps.FittingSerialization.Data.Enums.Side)configuration.Side;
            // Left is never written. On read, a missing field 5 leaves Side unchanged, which
            // equals Left on a new object.
            if (side != Side.Left)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                // Only defined members are written. An undefined value such as (Side)5 throws
                // through ThrowEnumException after the field 5 header has already been written.
                switch (side)
                {
                    case Side.Left:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)side, writer);
                        break;
                    case Side.Right:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)side, writer);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, side);
                        break;
                }
            }
            string hiType = configuration.HiType;
            if (hiType != null)
            {
                // The string is written length-prefixed as field 6.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(hiType, writer);
            }
            global::Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion version = (global::Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion)configuration.SerializableHiVersion;
            if (version != null)
            {
                // The version is nested as a sub-item under field 7 and written by the
                // SerializableVersion overload.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken versionToken = global::ProtoBuf.ProtoWriter.StartSubItem(version, writer);
                Write(version, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(versionToken, writer);
            }
            global::Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel privateLabel= (global::Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel)configuration.PrivateLabel;
            if (privateLabel != PrivateLabel.None)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
                // Each defined label is written as its integer value. The concrete Read maps only
                // 0, 1, 2 and 6 to 12 back to labels, so these members must keep numeric values in
                // that set for a written value to be read back.
                switch (privateLabel)
                {
                    case PrivateLabel.None:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)privateLabel, writer);
                        break;
                    case PrivateLabel.GARRADEX:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)privateLabel, writer);
                        break;
                    case PrivateLabel.Ralviza:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)privateLabel, writer);
                        break;
                    case PrivateLabel.TorriRen:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)privateLabel, writer);
                        break;
                    case PrivateLabel.DorveniaGenericPL:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)privateLabel, writer);
                        break;
                    case PrivateLabel.Alreza:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)privateLabel, writer);
                        break;
                    case PrivateLabel.Argosy:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)privateLabel, writer);
                        break;
                    case PrivateLabel.Mitano:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)privateLabel, writer);
                        break;
                    case PrivateLabel.Unknown:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)privateLabel, writer);
                        break;
                    case PrivateLabel.Balance:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)privateLabel, writer);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, privateLabel);
                        break;
                }
            }
        }
        /// <summary>
        /// Reads the concrete configuration's fields 2 to 8 into the given object, or into a new
        /// one when the input is null, and skips unknown fields. Every case first creates the
        /// object if needed, so even an empty message returns a new instance rather than null.
        /// Fields missing from the stream leave the object's current values alone. List fields
        /// append to existing lists instead of replacing them, so reading into a populated object
        /// merges the two.
        /// </summary>
        private static Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration Read(Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration configuration, global::ProtoBuf.ProtoReader reader)
        {
            // Side and PrivateLabel are staged in locals that start at their enums' default
            // values. Each is assigned to the object only when its field appears.
            global::Norlebex.MobileApps.FittingSerialization.Data.Enums.Side side =default(global::Norlebex.MobileApps.FittingSerialization.Data.Enums.Side);
            global::Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel privateLabel =default(global::Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel);
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)switch (field)
                {
                    case 2:
                        // The object is created and registered with the reader as soon as the
                        // first field needs it, before any nested item is read into it.
                        if (configuration == null)
                        {
                            global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration created = new global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            configuration = created;
                        }

                        // An existing list is reused and appended to. A new List is made only when
                        // the property is null, and that list is assigned back at the end of this
                        // case.
                        var programs= configuration.ProgramsList;
                        var originalPrograms= programs;
                        if (programs == null)
                        {
                            programs = new global::System.Collections.Generic.List<global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IProgram>();
                        }

                        // The do-while reads the first entry under the header just read, then
                        // keeps reading while the next header repeats this field number.
                        // TryReadFieldHeader leaves any other header for the outer loop. For
                        // fields 2, 2, 3, 2, this loop reads two programs, case 3 runs, and the
                        // third program re-enters this case and is added to whatever list
                        // ProgramsList then returns.
                        int programsFieldNumber = reader.FieldNumber;
                        do
                        {
                            global::System.Collections.Generic.IList<global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IProgram> list = (global::System.Collections.Generic.IList<global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IProgram>)programs;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each entry is read into null, so the IProgram wrapper Read produces
                            // a new object for every entry instead of reusing one from the list.
                            global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IProgram program = (global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IProgram)Read((global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IProgram)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            ((global::System.Collections.Generic.ICollection<global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IProgram>)(list)).Add(program);
                        }

                        while (reader.TryReadFieldHeader(programsFieldNumber));
                        // This is a reference comparison. The property is set only when a new list
                        // was created above, so an existing list is not reassigned even after
                        // items were added to it.
                        if ((object)originalPrograms != (object)programs)
                        {
                            configuration.ProgramsList=programs;
                        }

                        break;
                    case 3:
                        if (configuration == null)
                        {
                            global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration created = new global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            configuration = created;
                        }

                        // Field 3 entries follow the same pattern as field 2 and are read through
                        // the IStreamingProgram overload.
                        var streamingPrograms= configuration.StreamingProgramsList;
                        var originalStreamingPrograms= streamingPrograms;
                        if (streamingPrograms == null)
                        {
                            streamingPrograms = new global::System.Collections.Generic.List<global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IStreamingProgram>();
                        }

                        int streamingFieldNumber = reader.FieldNumber;
                        do
                        {
                            global::System.Collections.Generic.IList<global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IStreamingProgram> list = (global::System.Collections.Generic.IList<global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IStreamingProgram>)streamingPrograms;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Entries are always read into null, so each one is a new object
                            // returned by the IStreamingProgram overload.
                            global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IStreamingProgram streamingProgram = (global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IStreamingProgram)Read((global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IStreamingProgram)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            ((global::System.Collections.Generic.ICollection<global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IStreamingProgram>)(list)).Add(streamingProgram);
                        }

                        while (reader.TryReadFieldHeader(streamingFieldNumber));
                        if ((object)originalStreamingPrograms != (object)streamingPrograms)
                        {
                            configuration.StreamingProgramsList=streamingPrograms;
                        }

                        break;
                    case 4:
                        if (configuration == null)
                        {
                            global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration created = new global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            configuration = created;
                        }

                        // Field 4 follows the same pattern. Here the property value must be a List
                        // of IHiFeature or null, because the loop casts to List rather than IList.
                        var features= configuration.GlobalFeaturesList;
                        var originalFeatures= features;
                        if (features == null)
                        {
                            features = new global::System.Collections.Generic.List<global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal.IHiFeature>();
                        }

                        int featuresFieldNumber = reader.FieldNumber;
                        do
                        {
                            global::System.Collections.Generic.List<global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal.IHiFeature> list = (global::System.Collections.Generic.List<global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal.IHiFeature>)features;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal.IHiFeature feature = (global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal.IHiFeature)Read((global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal.IHiFeature)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            ((global::System.Collections.Generic.List<global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal.IHiFeature>)(list)).Add(feature);
                        }

                        while (reader.TryReadFieldHeader(featuresFieldNumber));
                        if ((object)originalFeatures != (object)features)
                        {
                            configuration.GlobalFeaturesList=features;
                        }

                        break;
                    case 5:
                        if (configuration == null)
                        {
                            global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration created = new global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            configuration = created;
                        }

                        // Any value other than 0 or 1 throws through ThrowEnumException. When
                        // field 5 appears more than once, the last entry wins, because each one is
                        // assigned to the object.
                        int sideValue = reader.ReadInt32();
                        switch (sideValue)
                        {
                            case 0:
                                side= Side.Left;
                                break;
                            case 1:
                                side= Side.Right;
                                break;
                            default:
                                reader.ThrowEnumException(typeof(global::Norlebex.MobileApps.FittingSerialization.Data.Enums.Side), sideValue);
                                break;
                        }

                        // The decoded value is copied to the object right away, so a Left read
                        // from the wire overwrites a Right already on the object, even though this
                        // class's Write never emits Left.
                        configuration.Side=side;

                        break;
                    case 6:
                        if (configuration == null)
                        {
                            global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration created = new global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            configuration = created;
                        }

                        // Only a non-null result overwrites HiType; otherwise the existing value
                        // is kept.
                        var hiType= reader.ReadString();
                        if (hiType != null)
                        {
                            configuration.HiType=hiType;
                        }

                        break;
                    case 7:
                        if (configuration == null)
                        {
                            global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration created = new global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            configuration = created;
                        }

                        // The current version object is passed into its Read so that the nested
                        // fields merge into it. The property is set only when that Read returns
                        // non-null, so the existing version is kept otherwise.
                        var version= configuration.SerializableHiVersion;
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var readVersion= (global::Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion)Read(version, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            if(readVersion != null)
                            {
                                configuration.SerializableHiVersion=readVersion;
                            }
                        }

                        break;
                    case 8:
                        if (configuration == null)
                        {
                            global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration created = new global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            configuration = created;
                        }

                        // Wire values 3, 4 and 5, negatives and anything above 12 throw. For
                        // example, 6 becomes TorriRen and 12 becomes Balance.
                        int labelValue = reader.ReadInt32();
                        switch (labelValue)
                        {
                            case 0:
                                privateLabel= PrivateLabel.None;
                                break;
                            case 1:
                                privateLabel= PrivateLabel.GARRADEX;
                                break;
                            case 2:
                                privateLabel= PrivateLabel.Ralviza;
                                break;
                            case 6:
                                privateLabel= PrivateLabel.TorriRen;
                                break;
                            case 7:
                                privateLabel= PrivateLabel.DorveniaGenericPL;
                                break;
                            case 8:
                                privateLabel= PrivateLabel.Alreza;
                                break;
                            case 9:
                                privateLabel= PrivateLabel.Argosy;
                                break;
                            case 10:
                                privateLabel= PrivateLabel.Mitano;
                                break;
                            case 11:
                                privateLabel= PrivateLabel.Unknown;
                                break;
                            case 12:
                                privateLabel= PrivateLabel.Balance;
                                break;
                            default:
                                reader.ThrowEnumException(typeof(global::Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel), labelValue);
                                break;
                        }

                        // An explicit None on the wire resets the object's label, even though this
                        // class's Write never emits None.
                        configuration.PrivateLabel=privateLabel;

                        break;
                    default:
                    // Unknown fields still force the object to exist, so the return value is
                    // non-null once any field has been seen.
                    if (configuration == null)
                    {
                        global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration created = new global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration();
                        global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        configuration = created;
                    }

                    // Unknown field numbers are consumed and ignored rather than rejected.
                    reader.SkipField();
                    break;
                }

            // Covers an empty message with a null input: the result is a fresh default object, not
            // null.
            if (configuration == null)
            {
                global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration created = new global::Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration();
                global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                configuration = created;
            }

            return configuration;
        }
        /// <summary>
        /// Writes the enum as field 1 of a one-field wrapper message. Unlike the optional
        /// configuration fields, Unknown is written as well, so every value, including the default,
        /// produces a header and a varint. A value outside the five defined members throws through
        /// ThrowEnumException after the header has been written.
        /// </summary>
        private static void Write(global::Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType value, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (value)
            {
                case HiAssignmentType.Unknown:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
                    break;
                case HiAssignmentType.Monaural:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
                    break;
                case HiAssignmentType.Binaural:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
                    break;
                case HiAssignmentType.Cros:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
                    break;
                case HiAssignmentType.Incompatible:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                    break;
            }
        }
        /// <summary>
        /// Reads only the varint value. The caller must already have consumed the field header,
        /// since ReadInt32 decodes according to the wire type of the last header read. The incoming
        /// value is not used: wire 0 to 4 map to Unknown, Monaural, Binaural, Cros and
        /// Incompatible, and anything else throws. For example, wire 3 returns Cros whatever value
        /// was passed.
        /// </summary>
        private static Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType Read(Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType value, global::ProtoBuf.ProtoReader reader)
        {
            global::Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType result =default(global::Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType);
            int number = reader.ReadInt32();
            switch (number)
            {
                case 0:
                    result= HiAssignmentType.Unknown;
                    break;
                case 1:
                    result= HiAssignmentType.Monaural;
                    break;
                case 2:
                    result= HiAssignmentType.Binaural;
                    break;
                case 3:
                    result= HiAssignmentType.Cros;
                    break;
                case 4:
                    result= HiAssignmentType.Incompatible;
                    break;
                default:
                    reader.ThrowEnumException(typeof(global::Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType), number);
                    break;
            }

            return result;
        }
        /// <summary>
        /// Wrapper for Side as field 1. Unlike the configuration field 5, Left is written here
        /// as 0.
        /// </summary>
        private static void Write(global::Norlebex.MobileApps.FittingSerialization.Data.Enums.Side value, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (value)
            {
                case Side.Left:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
                    break;
                case Side.Right:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                    break;
            }
        }
        /// <summary>
        /// Accepts only 0 (Left) and 1 (Right). Any other number throws.
        /// </summary>
        private static Norlebex.MobileApps.FittingSerialization.Data.Enums.Side Read(Norlebex.MobileApps.FittingSerialization.Data.Enums.Side value, global::ProtoBuf.ProtoReader reader)
        {
            global::Norlebex.MobileApps.FittingSerialization.Data.Enums.Side result =default(global::Norlebex.MobileApps.FittingSerialization.Data.Enums.Side);
            // As with the other enum readers, the field header must already have been read, and
            // the incoming value has no effect on the result.
            int number = reader.ReadInt32();
            switch (number)
            {
                case 0:
                    result= Side.Left;
                    break;
                case 1:
                    result= Side.Right;
                    break;
                default:
                    reader.ThrowEnumException(typeof(global::Norlebex.MobileApps.FittingSerialization.Data.Enums.Side), number);
                    break;
            }

            return result;
        }
        /// <summary>
        /// Writes a label as field 1 even when it is None, whereas field 8 of the configuration
        /// omits None. Any value that is not one of the ten listed members throws after the header
        /// has been written.
        /// </summary>
        private static void Write(global::Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel value, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (value)
            {
                case PrivateLabel.None:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
                    break;
                case PrivateLabel.GARRADEX:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
                    break;
                case PrivateLabel.Ralviza:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
                    break;
                case PrivateLabel.TorriRen:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
                    break;
                case PrivateLabel.DorveniaGenericPL:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
                    break;
                case PrivateLabel.Alreza:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
                    break;
                case PrivateLabel.Argosy:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
                    break;
                case PrivateLabel.Mitano:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
                    break;
                case PrivateLabel.Unknown:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
                    break;
                case PrivateLabel.Balance:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                    break;
            }
        }
        /// <summary>
        /// Wire values 3 to 5 are not mapped to labels and throw, as do negatives and values above
        /// 12. The incoming value is not used; for example, wire 9 returns Argosy.
        /// </summary>
        private static Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel Read(Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel value, global::ProtoBuf.ProtoReader reader)
        {
            global::Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel result =default(global::Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel);
            int number = reader.ReadInt32();
            switch (number)
            {
                case 0:
                    result= PrivateLabel.None;
                    break;
                case 1:
                    result= PrivateLabel.GARRADEX;
                    break;
                case 2:
                    result= PrivateLabel.Ralviza;
                    break;
                case 6:
                    result= PrivateLabel.TorriRen;
                    break;
                case 7:
                    result= PrivateLabel.DorveniaGenericPL;
                    break;
                case 8:
                    result= PrivateLabel.Alreza;
                    break;
                case 9:
                    result= PrivateLabel.Argosy;
                    break;
                case 10:
                    result= PrivateLabel.Mitano;
                    break;
                case 11:
                    result= PrivateLabel.Unknown;
                    break;
                case 12:
                    result= PrivateLabel.Balance;
                    break;
                default:
                    reader.ThrowEnumException(typeof(global::Norlebex.MobileApps.FittingSerialization.Data.Enums.PrivateLabel), number);
                    break;
            }

            return result;
        }
        /// <summary>
        /// Wraps a program as a sub-item under field 1 when it is a Program, including any
        /// subclass. GetType never returns an interface type, so the comparison with
        /// typeof(IProgram) is true for every non-null object that is not a Program. Any other
        /// implementation of IProgram therefore reaches ThrowUnexpectedSubtype.
        /// </summary>
        private static void Write(global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IProgram program, global::ProtoBuf.ProtoWriter writer)
        {
            if (((object)(((object)program))) is global::Norlebex.MobileApps.FittingSerialization.DataTypes.Program concreteProgram)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token= global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                // The concrete Program overload writes the program's own fields inside this nested
                // item.
                Write(concreteProgram, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            else if(((object)(((object)program)).GetType()) != typeof(global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IProgram))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IProgram), ((((object)program)).GetType()));
        }
        /// <summary>
        /// Mirrors the configuration wrapper Read for programs: field 1 carries the concrete
        /// Program as a sub-item, and other fields are skipped. A wrapper with no field 1 and no
        /// input object throws through ThrowCannotCreateInstance. The configuration Read always
        /// calls this with null, so each program entry on the wire must contain field 1 to be read.
        /// </summary>
        private static Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IProgram Read(Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IProgram program, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)switch (field)
                {
                    case 1:
                        // Makes sure the cast below sees null or a Program. A non-null object of
                        // another class is replaced by a new Program, which Merge combines with
                        // the old object.
                        if ((object)(((object)program)) != null && (((object)program) is global::Norlebex.MobileApps.FittingSerialization.DataTypes.Program) != true)
                        {
                            global::Norlebex.MobileApps.FittingSerialization.DataTypes.Program created = new global::Norlebex.MobileApps.FittingSerialization.DataTypes.Program();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            program= (global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IProgram)global::ProtoBuf.ProtoReader.Merge(reader, (object)(program), (object)(created));
                        }
                        
                        var concreteProgram= ((global::Norlebex.MobileApps.FittingSerialization.DataTypes.Program)(object)(program));
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // A null concreteProgram is allowed here, and the nested Read's result
                            // becomes the program that is returned.
                            program = (global::Norlebex.MobileApps.FittingSerialization.DataTypes.Program)Read(concreteProgram, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        break;
                    default:
                    // An unknown field arriving before any field 1, with no input object, throws
                    // at once instead of being skipped.
                    if ((object)(program) == null)
                    {
                        global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IProgram));
                        program = default;
                    }

                    reader.SkipField();
                    break;
                }

            // Reached for an empty wrapper, because this overload cannot create an IProgram
            // without field 1.
            if ((object)(program) == null)
            {
                global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IProgram));
                program = default;
            }

            return program;
        }
    }
    #pragma warning restore CS1591, CS0612, CS3021, IDE1006
  }
