/*
 * Reads and writes an RcAppBlob and the objects nested in it in the protocol buffers wire format,
 * using protobuf-net's ProtoReader and ProtoWriter through static Read and Write overloads chosen
 * by the type of their first argument. The blob reader walks field headers and hands each nested
 * message to the Read overload for its declared type, between StartSubItem and EndSubItem. It
 * passes in the value already on the parent, so nested objects are filled in place rather than
 * replaced. Properties typed as interfaces travel as a wrapper message whose field 1 carries the
 * concrete type, and the interface overloads unwrap or wrap that level before delegating to the
 * concrete one. The concrete readers create their object only when a field arrives or the message
 * ends, and they skip field numbers they do not handle.
 */
namespace Norlebex.MobileApps.FittingSerialization
{
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System;
    using DataTypes;

    public sealed partial class RcAppBlobSerializer : TypeModel
    {
        /// <summary>
        /// Fills obj, or a new RcAppBlob when obj is null, from the current message and returns it,
        /// so the result is non-null unless the reader throws. Field 1 has no case and so is
        /// skipped by the default branch. A field that appears more than once is applied again in
        /// order. A later string or timestamp replaces the earlier one, and a later sub-message is
        /// merged into the object the earlier one produced, because that object is what gets passed
        /// back into the nested Read.
        /// </summary>
        private static RcAppBlob Read(RcAppBlob obj, ProtoReader source)
        {
            SubItemToken token;
            int field;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop; positive values are field numbers.
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 2:
                    {
                        // Each case creates the blob lazily and records it with NoteObject before
                        // reading the field. An empty message still yields an object through the
                        // same check after the loop.
                        if (obj == null)
                        {
                            RcAppBlob blob = new RcAppBlob();
                            ProtoReader.NoteObject(blob, source);
                            obj = blob;
                        }
                        string fittingSoftwareName = source.ReadString();
                        // A null string leaves FittingSoftwareName as it was instead of clearing
                        // it.
                        if (fittingSoftwareName != null)
                        {
                            obj.FittingSoftwareName = fittingSoftwareName;
                        }
                        continue;
                    }
                    case 3:
                    {
                        if (obj == null)
                        {
                            RcAppBlob blob2 = new RcAppBlob();
                            ProtoReader.NoteObject(blob2, source);
                            obj = blob2;
                        }
                        // The current version is passed in, so a version already on obj is updated
                        // field by field, and components missing from this sub-message keep their
                        // old values.
                        Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion serializableFittingSoftwareVersion = obj.SerializableFittingSoftwareVersion;
                        // StartSubItem confines the reader to this length-delimited sub-message.
                        // EndSubItem has to follow the nested Read, before the next header is
                        // read, to return to the parent message's position.
                        token = ProtoReader.StartSubItem(source);
                        Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion version2 = Read(serializableFittingSoftwareVersion, source);
                        ProtoReader.EndSubItem(token, source);
                        if (version2 != null)
                        {
                            obj.SerializableFittingSoftwareVersion = version2;
                        }
                        continue;
                    }
                    case 4:
                    {
                        if (obj == null)
                        {
                            RcAppBlob blob3 = new RcAppBlob();
                            ProtoReader.NoteObject(blob3, source);
                            obj = blob3;
                        }
                        // Field 4 is decoded with protobuf-net's DateTime helper, not as a plain
                        // integer, so it has to be written with the matching BclHelpers encoding
                        // to read back.
                        obj.Timestamp = BclHelpers.ReadDateTime(source);
                        continue;
                    }
                    case 5:
                    {
                        if (obj == null)
                        {
                            RcAppBlob blob4 = new RcAppBlob();
                            ProtoReader.NoteObject(blob4, source);
                            obj = blob4;
                        }
                        // Field 5 follows the same merge pattern as field 3, but into a separate
                        // version object on the blob.
                        Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion serializableRcAppBlobVersion = obj.SerializableRcAppBlobVersion;
                        token = ProtoReader.StartSubItem(source);
                        Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion version4 = Read(serializableRcAppBlobVersion, source);
                        ProtoReader.EndSubItem(token, source);
                        if (version4 != null)
                        {
                            obj.SerializableRcAppBlobVersion = version4;
                        }
                        continue;
                    }
                    case 6:
                    {
                        if (obj == null)
                        {
                            RcAppBlob blob5 = new RcAppBlob();
                            ProtoReader.NoteObject(blob5, source);
                            obj = blob5;
                        }
                        // Fields 6 and 7 go through the IHiFittingConfiguration reader, which
                        // receives the existing left or right configuration and returns the one to
                        // keep. A null result leaves the property unchanged.
                        Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IHiFittingConfiguration hiFittingConfigurationLeft = obj.HiFittingConfigurationLeft;
                        token = ProtoReader.StartSubItem(source);
                        Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IHiFittingConfiguration configuration2 = Read(hiFittingConfigurationLeft, source);
                        ProtoReader.EndSubItem(token, source);
                        if (configuration2 != null)
                        {
                            obj.HiFittingConfigurationLeft = configuration2;
                        }
                        continue;
                    }
                    case 7:
                    {
                        if (obj == null)
                        {
                            RcAppBlob blob6 = new RcAppBlob();
                            ProtoReader.NoteObject(blob6, source);
                            obj = blob6;
                        }
                        Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IHiFittingConfiguration hiFittingConfigurationRight = obj.HiFittingConfigurationRight;
                        token = ProtoReader.StartSubItem(source);
                        Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IHiFittingConfiguration configuration4 = Read(hiFittingConfigurationRight, source);
                        ProtoReader.EndSubItem(token, source);
                        if (configuration4 != null)
                        {
                            obj.HiFittingConfigurationRight = configuration4;
                        }
                        continue;
                    }
                    case 8:
                    {
                        if (obj == null)
                        {
                            RcAppBlob blob7 = new RcAppBlob();
                            ProtoReader.NoteObject(blob7, source);
                            obj = blob7;
                        }
                        // Field 8 arrives as the interface wrapper: this sub-message holds field
                        // 1, which in turn holds the FittingConfiguration fields, so two levels of
                        // nesting separate the blob from those values.
                        Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IFittingConfiguration fittingConfiguration = obj.FittingConfiguration;
                        token = ProtoReader.StartSubItem(source);
                        Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IFittingConfiguration configuration6 = Read(fittingConfiguration, source);
                        ProtoReader.EndSubItem(token, source);
                        // The result is copied into a second local before the null check; a null
                        // result leaves FittingConfiguration untouched.
                        Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IFittingConfiguration configuration5 = configuration6;
                        if (configuration5 != null)
                        {
                            obj.FittingConfiguration = configuration5;
                        }
                        continue;
                    }
                    case 9:
                    {
                        if (obj == null)
                        {
                            RcAppBlob blob8 = new RcAppBlob();
                            ProtoReader.NoteObject(blob8, source);
                            obj = blob8;
                        }
                        // Field 9 uses the same two-level wrapper as field 8, with
                        // ApplicationCompatibilityInfo as the concrete type inside.
                        Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IApplicationCompatibilityInfo applicationCompatibilityInfo = obj.ApplicationCompatibilityInfo;
                        token = ProtoReader.StartSubItem(source);
                        Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IApplicationCompatibilityInfo info2 = Read(applicationCompatibilityInfo, source);
                        ProtoReader.EndSubItem(token, source);
                        Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IApplicationCompatibilityInfo info = info2;
                        if (info != null)
                        {
                            obj.ApplicationCompatibilityInfo = info;
                        }
                        continue;
                    }
                    default:
                    {
                        if (obj == null)
                        {
                            RcAppBlob blob9 = new RcAppBlob();
                            ProtoReader.NoteObject(blob9, source);
                            obj = blob9;
                        }
                        // Unhandled field numbers, including 1 and any number above 9, are skipped
                        // by SkipField according to the wire type in the header, so extra fields
                        // in the data do not stop the read.
                        source.SkipField();
                        continue;
                    }
                }
            }
            // Reached only when the message had no fields; creating a fresh blob keeps the
            // returned value non-null.
            if (obj == null)
            {
                RcAppBlob blob10 = new RcAppBlob();
                ProtoReader.NoteObject(blob10, source);
                obj = blob10;
            }
            return obj;
        }

        /// <summary>
        /// Writes the wrapper layer for an IApplicationCompatibilityInfo: an
        /// ApplicationCompatibilityInfo instance goes out as field 1, a length-delimited
        /// sub-message holding its own fields. Any other implementation reaches
        /// ThrowUnexpectedSubtype, because an object's runtime type can never equal the interface
        /// type that the else branch compares against. The layout matches what the Read overload
        /// below unwraps.
        /// </summary>
        private static void Write(Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IApplicationCompatibilityInfo obj, ProtoWriter dest)
        {
            Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo objB = obj as Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo;
            if (objB is Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo)
            {
                // Wire type String is protobuf's length-delimited form. StartSubItem and
                // EndSubItem bracket the nested Write so the writer can put the byte length of the
                // nested message in front of it.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                Write(objB, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            else if (obj.GetType() != typeof(Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IApplicationCompatibilityInfo))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IApplicationCompatibilityInfo), obj.GetType());
            }
        }

        /// <summary>
        /// Unwraps the interface layer: field 1 holds an ApplicationCompatibilityInfo sub-message,
        /// which the concrete overload reads. The returned value is not null on any path that
        /// returns. A wrapper without field 1 and with no incoming object ends in
        /// ThrowCannotCreateInstance, since the interface itself cannot be instantiated.
        /// </summary>
        private static Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IApplicationCompatibilityInfo Read(Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IApplicationCompatibilityInfo obj, ProtoReader source)
        {
            SubItemToken token;
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                    {
                        // An incoming object of another implementation cannot be cast to the
                        // concrete type below. A new ApplicationCompatibilityInfo is created and
                        // noted, ProtoReader.Merge is given both objects, and its result replaces
                        // obj before reading continues.
                        if ((obj != null) && !(obj is Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo))
                        {
                            Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo merged = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo();
                            ProtoReader.NoteObject(merged, source);
                            obj = (Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IApplicationCompatibilityInfo) ProtoReader.Merge(source, obj, merged);
                        }
                        // When obj is null the cast yields null and the concrete Read creates the
                        // instance; otherwise the existing instance is filled in place.
                        Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo diagnosedCandidate = (Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo) obj;
                        token = ProtoReader.StartSubItem(source);
                        Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo info2 = Read(diagnosedCandidate, source);
                        ProtoReader.EndSubItem(token, source);
                        obj = info2;
                        continue;
                    }
                    default:
                    {
                        // Other field numbers are skipped only once an object exists. With a null
                        // obj the method throws instead of skipping, so an unknown field that
                        // comes before field 1 makes the read fail.
                        if (obj == null)
                        {
                            TypeModel.ThrowCannotCreateInstance(typeof(Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IApplicationCompatibilityInfo));
                            obj = null;
                        }
                        source.SkipField();
                        continue;
                    }
                }
            }
            // An empty wrapper with no incoming object throws here rather than returning null.
            if (obj == null)
            {
                TypeModel.ThrowCannotCreateInstance(typeof(Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IApplicationCompatibilityInfo));
                obj = null;
            }
            return obj;
        }

        /// <summary>
        /// Writes the three compatibility versions as fields 2, 3 and 4, each as a nested
        /// SerializableVersion message. A null version is simply omitted, and the reader then
        /// leaves that property as it was, so a null stays null when read into a fresh object.
        /// Field 1 is not used at this level because the wrapper written by the interface overload
        /// already uses it.
        /// </summary>
        private static void Write(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo obj, ProtoWriter dest)
        {
            Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion dubaiCompatibilitySerializableVersion = obj.DubaiCompatibilitySerializableVersion;
            if (dubaiCompatibilitySerializableVersion != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(dubaiCompatibilitySerializableVersion, dest);
                Write(dubaiCompatibilitySerializableVersion, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion fuzionCompatibilitySerializableVersion = obj.FuzionCompatibilitySerializableVersion;
            if (fuzionCompatibilitySerializableVersion != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(fuzionCompatibilitySerializableVersion, dest);
                Write(fuzionCompatibilitySerializableVersion, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion cooperCompatibilitySerializableVersion = obj.CooperCompatibilitySerializableVersion;
            if (cooperCompatibilitySerializableVersion != null)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(cooperCompatibilitySerializableVersion, dest);
                Write(cooperCompatibilitySerializableVersion, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Reads fields 2 to 4 into an existing or new ApplicationCompatibilityInfo. It mirrors the
        /// writer above, and each version is merged into the one already on obj. Unknown fields are
        /// skipped, and an empty sub-message still returns a new, non-null object.
        /// </summary>
        private static Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo Read(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo obj, ProtoReader source)
        {
            SubItemToken token;
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 2:
                    {
                        if (obj == null)
                        {
                            Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo info = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo();
                            ProtoReader.NoteObject(info, source);
                            obj = info;
                        }
                        // Passing the existing DubaiCompatibilitySerializableVersion lets a
                        // repeated field 2 update the same object. A null result keeps the
                        // property as it was.
                        Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion dubaiCompatibilitySerializableVersion = obj.DubaiCompatibilitySerializableVersion;
                        token = ProtoReader.StartSubItem(source);
                        Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion version = Read(dubaiCompatibilitySerializableVersion, source);
                        ProtoReader.EndSubItem(token, source);
                        if (version != null)
                        {
                            obj.DubaiCompatibilitySerializableVersion = version;
                        }
                        continue;
                    }
                    case 3:
                    {
                        if (obj == null)
                        {
                            Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo info2 = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo();
                            ProtoReader.NoteObject(info2, source);
                            obj = info2;
                        }
                        Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion fuzionCompatibilitySerializableVersion = obj.FuzionCompatibilitySerializableVersion;
                        token = ProtoReader.StartSubItem(source);
                        Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion version3 = Read(fuzionCompatibilitySerializableVersion, source);
                        ProtoReader.EndSubItem(token, source);
                        if (version3 != null)
                        {
                            obj.FuzionCompatibilitySerializableVersion = version3;
                        }
                        continue;
                    }
                    case 4:
                    {
                        if (obj == null)
                        {
                            Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo info3 = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo();
                            ProtoReader.NoteObject(info3, source);
                            obj = info3;
                        }
                        Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion cooperCompatibilitySerializableVersion = obj.CooperCompatibilitySerializableVersion;
                        token = ProtoReader.StartSubItem(source);
                        Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion version5 = Read(cooperCompatibilitySerializableVersion, source);
                        ProtoReader.EndSubItem(token, source);
                        if (version5 != null)
                        {
                            obj.CooperCompatibilitySerializableVersion = version5;
                        }
                        continue;
                    }
                    default:
                    {
                        if (obj == null)
                        {
                            Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo info4 = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo();
                            ProtoReader.NoteObject(info4, source);
                            obj = info4;
                        }
                        source.SkipField();
                        continue;
                    }
                }
            }
            // Covers a sub-message with no fields at all, so the caller never receives null from
            // this overload.
            if (obj == null)
            {
                Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo info5 = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.ApplicationCompatibilityInfo();
                ProtoReader.NoteObject(info5, source);
                obj = info5;
            }
            return obj;
        }

        private static void Write(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion obj, ProtoWriter dest)
        {
            // Only the exact SerializableVersion type is accepted; a derived type is rejected by
            // ThrowUnexpectedSubtype rather than being written as its base.
            if (obj.GetType() != typeof(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion), obj.GetType());
            }
            int major = obj.Major;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(major, dest);
            int minor = obj.Minor;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(minor, dest);
            int build = obj.Build;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(build, dest);
            int revision = obj.Revision;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(revision, dest);
        }

        /// <summary>
        /// Sets Major, Minor, Build and Revision from fields 1 to 4 in whatever order they arrive,
        /// and a repeated field overwrites the earlier value. Components missing from the data keep
        /// the value already on obj, or the default of a newly created SerializableVersion. The
        /// method returns an object even for an empty sub-message.
        /// </summary>
        private static Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion Read(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion obj, ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion version = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion();
                            ProtoReader.NoteObject(version, source);
                            obj = version;
                        }
                        obj.Major = source.ReadInt32();
                        continue;
                    }
                    case 2:
                    {
                        if (obj == null)
                        {
                            Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion version2 = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion();
                            ProtoReader.NoteObject(version2, source);
                            obj = version2;
                        }
                        obj.Minor = source.ReadInt32();
                        continue;
                    }
                    case 3:
                    {
                        if (obj == null)
                        {
                            Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion version3 = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion();
                            ProtoReader.NoteObject(version3, source);
                            obj = version3;
                        }
                        obj.Build = source.ReadInt32();
                        continue;
                    }
                    case 4:
                    {
                        if (obj == null)
                        {
                            Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion version4 = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion();
                            ProtoReader.NoteObject(version4, source);
                            obj = version4;
                        }
                        obj.Revision = source.ReadInt32();
                        continue;
                    }
                    default:
                    {
                        if (obj == null)
                        {
                            Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion version5 = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion();
                            ProtoReader.NoteObject(version5, source);
                            obj = version5;
                        }
                        source.SkipField();
                        continue;
                    }
                }
            }
            if (obj == null)
            {
                Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion version6 = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.SerializableVersion();
                ProtoReader.NoteObject(version6, source);
                obj = version6;
            }
            return obj;
        }

        /// <summary>
        /// Writes the wrapper layer for an IFittingConfiguration: a FittingConfiguration goes out
        /// as field 1, a length-delimited sub-message written by the concrete overload below. Any
        /// other implementation ends in ThrowUnexpectedSubtype, because the runtime type never
        /// equals the interface type.
        /// </summary>
        private static void Write(Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IFittingConfiguration obj, ProtoWriter dest)
        {
            Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration objB = obj as Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration;
            if (objB is Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                Write(objB, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            else if (obj.GetType() != typeof(Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IFittingConfiguration))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IFittingConfiguration), obj.GetType());
            }
        }

        /// <summary>
        /// Unwraps field 1 of the wrapper into a FittingConfiguration through the concrete Read. It
        /// follows the same rules as the compatibility-info wrapper: an incoming object of another
        /// implementation goes through ProtoReader.Merge, and a null obj with no field 1 throws
        /// ThrowCannotCreateInstance.
        /// </summary>
        private static Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IFittingConfiguration Read(Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IFittingConfiguration obj, ProtoReader source)
        {
            SubItemToken token;
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                    {
                        // Only an object that is not already a FittingConfiguration is converted
                        // this way; a FittingConfiguration or null passes straight to the cast
                        // below.
                        if ((obj != null) && !(obj is Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration))
                        {
                            Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration merged = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration();
                            ProtoReader.NoteObject(merged, source);
                            obj = (Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IFittingConfiguration) ProtoReader.Merge(source, obj, merged);
                        }
                        Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration diagnosedCandidate = (Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration) obj;
                        token = ProtoReader.StartSubItem(source);
                        Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration configuration3 = Read(diagnosedCandidate, source);
                        ProtoReader.EndSubItem(token, source);
                        obj = configuration3;
                        continue;
                    }
                    default:
                    {
                        // Skipping an unknown field requires an object to exist first, so with a
                        // null obj the method throws instead of skipping the field.
                        if (obj == null)
                        {
                            TypeModel.ThrowCannotCreateInstance(typeof(Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IFittingConfiguration));
                            obj = null;
                        }
                        source.SkipField();
                        continue;
                    }
                }
            }
            if (obj == null)
            {
                TypeModel.ThrowCannotCreateInstance(typeof(Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IFittingConfiguration));
                obj = null;
            }
            return obj;
        }
        /// <summary>
        /// Writes HiAssignmentType as field 2 and MasterSide as field 3, both as varints through
        /// explicit switch mappings, and leaves field 1 to the wrapper. For example, Binaural with
        /// MasterSide Right writes 10 02 18 01. Unknown with no MasterSide writes nothing, which
        /// produces an empty sub-message.
        /// </summary>
        private static void Write(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration obj, ProtoWriter dest)
        {
            Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType hiAssignmentType = obj.HiAssignmentType;
            // Unknown is the default and is not written; a reader that sees no field 2 leaves
            // HiAssignmentType at its default.
            if (hiAssignmentType != Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType.Unknown)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType type = hiAssignmentType;
                // The wire numbers are fixed here: Unknown 0, Monaural 1, Binaural 2,
                // Cros 3, Incompatible 4. Reordering the enum must not change these numbers, or saved
                // data is read back as a different type.
                switch (type)
                {
                    case Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType.Unknown:
                        ProtoWriter.WriteInt32(0, dest);
                        break;

                    case Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType.Monaural:
                        ProtoWriter.WriteInt32(1, dest);
                        break;

                    case Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType.Binaural:
                        ProtoWriter.WriteInt32(2, dest);
                        break;

                    case Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType.Cros:
                        ProtoWriter.WriteInt32(3, dest);
                        break;

                    case Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType.Incompatible:
                        ProtoWriter.WriteInt32(4, dest);
                        break;

                    default:
                        ProtoWriter.ThrowEnumException(dest, type);
                        break;
                }
            }
            // A null MasterSide is left out entirely, and the field is written only when a side is
            // set. Because Left is wire value 0, leaving out the field is the only way a reader
            // can tell "no side" from Left.
            Norlebex.MobileApps.FittingSerialization.Data.Enums.Side? masterSide = obj.MasterSide;
            if (masterSide.HasValue)
            {
                Norlebex.MobileApps.FittingSerialization.Data.Enums.Side value = masterSide.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                Norlebex.MobileApps.FittingSerialization.Data.Enums.Side side = value;
                // Side maps Left to 0 and Right to 1. Any other value, such as a number cast to
                // Side, goes to ThrowEnumException.
                switch (side)
                {
                    case Norlebex.MobileApps.FittingSerialization.Data.Enums.Side.Left:
                        ProtoWriter.WriteInt32(0, dest);
                        break;

                    case Norlebex.MobileApps.FittingSerialization.Data.Enums.Side.Right:
                        ProtoWriter.WriteInt32(1, dest);
                        break;

                    default:
                        ProtoWriter.ThrowEnumException(dest, side);
                        break;
                }
            }
        }

        /// <summary>
        /// Reads fields 2 and 3 into an existing or new FittingConfiguration. The enum locals start
        /// at their defaults and take each decoded value before it is assigned to obj. A message
        /// without field 3 leaves MasterSide as it is, and for a newly created object that is its
        /// default.
        /// </summary>
        private static Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration Read(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration obj, ProtoReader source)
        {
            Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType hiAssignmentType = default(Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType);
            Norlebex.MobileApps.FittingSerialization.Data.Enums.Side side = default(Norlebex.MobileApps.FittingSerialization.Data.Enums.Side);
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 2:
                    {
                        if (obj == null)
                        {
                            Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration configuration = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration();
                            ProtoReader.NoteObject(configuration, source);
                            obj = configuration;
                        }
                        int assignmentValue = source.ReadInt32();
                        // This must mirror the writer's mapping: 0 Unknown, 1 Monaural, 2
                        // Binaural, 3 Cros, 4 Incompatible. Any other number throws, so unknown
                        // assignment types are rejected, not defaulted.
                        switch (assignmentValue)
                        {
                            case 0:
                                hiAssignmentType = Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType.Unknown;
                                break;

                            case 1:
                                hiAssignmentType = Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType.Monaural;
                                break;

                            case 2:
                                hiAssignmentType = Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType.Binaural;
                                break;

                            case 3:
                                hiAssignmentType = Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType.Cros;
                                break;

                            case 4:
                                hiAssignmentType = Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType.Incompatible;
                                break;

                            default:
                                source.ThrowEnumException(typeof(Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType), assignmentValue);
                                break;
                        }
                        // Assigned after every decoded field 2, so a repeated field keeps the last
                        // value; for example, wire values 1 then 4 end at Incompatible.
                        obj.HiAssignmentType = hiAssignmentType;
                        continue;
                    }
                    case 3:
                    {
                        if (obj == null)
                        {
                            Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration configuration2 = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration();
                            ProtoReader.NoteObject(configuration2, source);
                            obj = configuration2;
                        }
                        // Mirrors the writer: 0 is Left, 1 is Right, and any other number is
                        // rejected through ThrowEnumException.
                        int sideValue = source.ReadInt32();
                        switch (sideValue)
                        {
                            case 0:
                                side = Norlebex.MobileApps.FittingSerialization.Data.Enums.Side.Left;
                                break;

                            case 1:
                                side = Norlebex.MobileApps.FittingSerialization.Data.Enums.Side.Right;
                                break;

                            default:
                                source.ThrowEnumException(typeof(Norlebex.MobileApps.FittingSerialization.Data.Enums.Side), sideValue);
                                break;
                        }
                        // Wrapping the decoded side in a nullable marks MasterSide as set. Wire
                        // value 0 gives Left rather than null, because null is represented only by
                        // the field being absent.
                        System.Nullable<Norlebex.MobileApps.FittingSerialization.Data.Enums.Side> masterSide = new System.Nullable<Norlebex.MobileApps.FittingSerialization.Data.Enums.Side>(side);
                        obj.MasterSide = masterSide;
                        continue;
                    }
                    default:
                    {
                        if (obj == null)
                        {
                            Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration configuration3 = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration();
                            ProtoReader.NoteObject(configuration3, source);
                            obj = configuration3;
                        }
                        source.SkipField();
                        continue;
                    }
                }
            }
            // An empty sub-message still produces a new FittingConfiguration, with both properties
            // at their defaults.
            if (obj == null)
            {
                Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration configuration4 = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration();
                ProtoReader.NoteObject(configuration4, source);
                obj = configuration4;
            }
            return obj;
        }

        /// <summary>
        /// Writes the wrapper layer for the left and right configurations: a HiFittingConfiguration
        /// goes out as field 1, a length-delimited sub-message filled by the overload for that
        /// class. Any other implementation ends in ThrowUnexpectedSubtype. HiFittingConfiguration
        /// is taken from the DataTypes namespace directly under FittingSerialization, not from
        /// Data.DataTypes like the other concrete types here.
        /// </summary>
        private static void Write(Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IHiFittingConfiguration obj, ProtoWriter dest)
        {
            Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration objB = obj as Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration;
            if (objB is Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                Write(objB, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            else if (obj.GetType() != typeof(Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IHiFittingConfiguration))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IHiFittingConfiguration), obj.GetType());
            }
        }
    }
}
