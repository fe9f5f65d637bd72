/*
 * Converts three wrapper types and the blob types nested in them to and from Protocol Buffers
 * data, using protobuf-net's low-level ProtoWriter and ProtoReader. Every wrapper holds one member
 * at field 1, and each interface type adds one more field-1 layer around its single concrete
 * class. The concrete blob types share field numbers: RcAppBlob writes fields 2 to 9,
 * RcAppBlobVersionOnly reads only field 5 and RcAppBlobApplicationCompatibilityInfoOnly reads only
 * field 9. A Read call fills the instance it is given, or creates one when given null, and returns
 * the result. For the wrapper and concrete types the result is never null; for the interface types
 * Read throws when no object can be built.
 */
namespace Norlebex.MobileApps.FittingSerialization
{
    using System;

    using ProtoBuf.Meta;

    using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
    using Norlebex.MobileApps.FittingSerialization.DataTypes;
    using Norlebex.MobileApps.FittingSerialization.Serialization.RcAppBlob.ProtocolBuffers;

    /// <summary>
    /// A RcAppBlob serializer.
    /// </summary>
    public sealed partial class RcAppBlobSerializer : TypeModel
    {
        #region Fields

        /// <summary>
        /// Dictionary with the known (i.e. to be supported) types together with an index.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<Type, int> knownTypes = new System.Collections.Generic.Dictionary<Type, int>
        {
            { typeof(ProtocolBufferSerializationApplicationCompatibilityInfoOnlyWrapper), 0 },
            { typeof(ProtocolBufferSerializationVersionOnlyWrapper), 1 },
            { typeof(ProtocolBufferSerializationWrapper), 2 }
        };
        #endregion Fields

        #region Private methods

        #region ProtocolBufferSerializationApplicationCompatibilityInfoOnlyWrapper
        #region Write methods
        /// <summary>
        /// Writes the given <paramref name="obj"/> to the given <paramref name="dest"/>.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="dest">The destination writer.</param>
        private static void Write(ProtocolBufferSerializationApplicationCompatibilityInfoOnlyWrapper obj, global::ProtoBuf.ProtoWriter dest)
        {
            // The exact-type test rejects derived classes, because this method writes only this
            // class's one member; a subclass instance goes to ThrowUnexpectedSubtype instead of
            // being encoded as its base.
            if (obj.GetType() != typeof(ProtocolBufferSerializationApplicationCompatibilityInfoOnlyWrapper))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(ProtocolBufferSerializationApplicationCompatibilityInfoOnlyWrapper), obj.GetType());
            }

            // A null inner object writes nothing, so the wrapper becomes an empty message. Read
            // below turns an empty message back into a new wrapper whose property stays null.
            var verOnly = obj.RcAppBlobApplicationCompatibilityInfoOnly;
            if (verOnly == null)
            {
                return;
            }

            // WireType.String marks a length-delimited sub-message. StartSubItem and EndSubItem
            // must bracket the nested Write, in that order and on the same writer, so the writer
            // can set the length prefix from the bytes written between them.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(verOnly, dest);
            Write(verOnly, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        #endregion Write methods

        #region Read methods
        /// <summary>
        /// Reads the given <paramref name="TImpl"/> from the given <paramref name="source"/>.
        /// </summary>
        /// <param name="TImpl">The implementation type <paramref name="TImpl"/>.</param>
        /// <param name="source">The source reader.</param>
        /// <returns>
        /// A fully initialized object of Type <paramref name="TImpl"/>.
        /// </returns>
        private static ProtocolBufferSerializationApplicationCompatibilityInfoOnlyWrapper Read(
            ProtocolBufferSerializationApplicationCompatibilityInfoOnlyWrapper TImpl,
            global::ProtoBuf.ProtoReader source)
        {
            // ReadFieldHeader returns 0 at the end of the current sub-item or stream, and that
            // ends the loop.
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                // The instance is created on the first field header, before the field number is
                // checked. A stream that holds only unknown fields therefore still gives a created
                // wrapper. NoteObject registers the new object with the reader as soon as it
                // exists.
                if (TImpl == null)
                {
                    TImpl = new ProtocolBufferSerializationApplicationCompatibilityInfoOnlyWrapper();
                    global::ProtoBuf.ProtoReader.NoteObject(TImpl, source);
                }

                // Fields other than 1 are skipped, not rejected, so data that carries extra fields
                // can still be read.
                if (fieldNumber != 1)
                {
                    source.SkipField();
                    continue;
                }

                // StartSubItem limits the nested Read to the length of this field, so its loop
                // ends at the sub-message boundary and not at the end of the stream. EndSubItem
                // must follow with the same token.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                // The current property value is passed in, so a second field 1 in the same message
                // fills the existing object instead of replacing it.
                var verOnly = Read(TImpl.RcAppBlobApplicationCompatibilityInfoOnly, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                // A null result leaves the property as it was. Otherwise the returned object is
                // stored, and it may be a new instance and not the one passed in.
                if (verOnly != null)
                {
                    TImpl.RcAppBlobApplicationCompatibilityInfoOnly = verOnly;
                }
            }

            // With no field headers at all, for example the empty message that Write produces when
            // the inner object is null, a new wrapper is still created. Read therefore never
            // returns null.
            if (TImpl == null)
            {
                TImpl = new ProtocolBufferSerializationApplicationCompatibilityInfoOnlyWrapper();
                global::ProtoBuf.ProtoReader.NoteObject(TImpl, source);
            }

            return TImpl;
        }
        #endregion Read methods
        #endregion ProtocolBufferSerializationApplicationCompatibilityInfoOnlyWrapper

        #region ProtocolBufferSerializationVersionOnlyWrapper
        #region Write methods
        /// <summary>
        /// Writes the given <paramref name="obj"/> to the given <paramref name="dest"/>.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="dest">The destination writer.</param>
        private static void Write(ProtocolBufferSerializationVersionOnlyWrapper obj, global::ProtoBuf.ProtoWriter dest)
        {
            // As in the other wrappers, only the exact type is accepted, and derived types are
            // rejected before anything is written.
            if (obj.GetType() != typeof(ProtocolBufferSerializationVersionOnlyWrapper))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(ProtocolBufferSerializationVersionOnlyWrapper), obj.GetType());
            }

            // When RcAppBlobVersionOnly is null, field 1 is left out and the output is an empty
            // message.
            var verOnly = obj.RcAppBlobVersionOnly;
            if (verOnly == null)
            {
                return;
            }

            // The version wrapper uses field 1 for its content, the same number as the other two
            // wrappers. The outer framing is the same for all three, and only the type of the
            // nested object differs.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(verOnly, dest);
            Write(verOnly, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        #endregion Write methods

        #region Read methods
        /// <summary>
        /// Reads a ProtocolBufferSerializationVersionOnlyWrapper from the given <paramref name="source"/>.
        /// </summary>
        /// <param name="TImpl">The implementation type <paramref name="TImpl"/>.</param>
        /// <param name="source">The source reader.</param>
        /// <returns>
        /// A fully initialized object of Type <paramref name="TImpl"/>.
        /// </returns>
        private static ProtocolBufferSerializationVersionOnlyWrapper Read(
            ProtocolBufferSerializationVersionOnlyWrapper TImpl,
            global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            // This is the same lazy-create loop as the compatibility-info wrapper. Each pass reads
            // one field header, and unknown headers are skipped with SkipField.
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                if (TImpl == null)
                {
                    TImpl = new ProtocolBufferSerializationVersionOnlyWrapper();
                    global::ProtoBuf.ProtoReader.NoteObject(TImpl, source);
                }

                if (fieldNumber != 1)
                {
                    source.SkipField();
                    continue;
                }

                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                // Passing the existing value lets repeated field-1 entries merge into one object,
                // which matches the protobuf rule that repeated embedded messages merge.
                var verOnly = Read(TImpl.RcAppBlobVersionOnly, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                if (verOnly != null)
                {
                    TImpl.RcAppBlobVersionOnly = verOnly;
                }
            }

            // This keeps the result non-null for an empty or missing body, so callers can use the
            // returned wrapper without checking it first.
            if (TImpl == null)
            {
                TImpl = new ProtocolBufferSerializationVersionOnlyWrapper();
                global::ProtoBuf.ProtoReader.NoteObject(TImpl, source);
            }

            return TImpl;
        }
        #endregion Read methods
        #endregion ProtocolBufferSerializationVersionOnlyWrapper

        #region ProtocolBufferSerializationWrapper
        #region Write methods
        /// <summary>
        /// Writes the given <paramref name="obj"/> to the given <paramref name="dest"/>.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="dest">The destination writer.</param>
        private static void Write(ProtocolBufferSerializationWrapper obj, global::ProtoBuf.ProtoWriter dest)
        {
            // The exact-type test makes this writer reject subclasses of
            // ProtocolBufferSerializationWrapper.
            if (obj.GetType() != typeof(ProtocolBufferSerializationWrapper))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(ProtocolBufferSerializationWrapper), obj.GetType());
            }

            // A null RcAppBlob gives an empty wrapper message. Reading it back gives a wrapper
            // whose RcAppBlob is null.
            var verOnly = obj.RcAppBlob;
            if (verOnly == null)
            {
                return;
            }

            // The full blob goes under field 1, as the version-only and compatibility-only
            // payloads do inside their wrappers.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(verOnly, dest);
            Write(verOnly, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        #endregion Write methods

        #region Read methods
        /// <summary>
        /// Reads a ProtocolBufferSerializationWrapper from the given <paramref name="source"/>.
        /// </summary>
        /// <param name="TImpl">The implementation type <paramref name="TImpl"/>.</param>
        /// <param name="source">The source reader.</param>
        /// <returns>
        /// A fully initialized object of Type <paramref name="TImpl"/>.
        /// </returns>
        private static ProtocolBufferSerializationWrapper Read(
            ProtocolBufferSerializationWrapper TImpl,
            global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            // This loop reads the full-blob wrapper with the same steps as the other two wrappers:
            // create on the first header, skip unknown fields, and merge field 1 into the current
            // RcAppBlob.
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                if (TImpl == null)
                {
                    TImpl = new ProtocolBufferSerializationWrapper();
                    global::ProtoBuf.ProtoReader.NoteObject(TImpl, source);
                }

                if (fieldNumber != 1)
                {
                    source.SkipField();
                    continue;
                }

                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                // The nested Read returns the filled or newly created blob, and the property is
                // set only when that result is not null.
                var blob = Read(TImpl.RcAppBlob, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                if (blob != null)
                {
                    TImpl.RcAppBlob = blob;
                }
            }

            // When there are no fields, a wrapper with a null RcAppBlob is returned, never null.
            if (TImpl == null)
            {
                TImpl = new ProtocolBufferSerializationWrapper();
                global::ProtoBuf.ProtoReader.NoteObject(TImpl, source);
            }

            return TImpl;
        }
        #endregion Read methods
        #endregion ProtocolBufferSerializationWrapper

        #region RcAppBlobApplicationCompatibilityInfoOnly
        #region Write methods
        /// <summary>
        /// Writes the given <paramref name="obj"/> to the given <paramref name="dest"/>.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="dest">The destination writer.</param>
        private static void Write(IRcAppBlobApplicationCompatibilityInfoOnly obj, global::ProtoBuf.ProtoWriter dest)
        {
            // The as-cast and the is-test select RcAppBlobApplicationCompatibilityInfoOnly, the
            // only implementation of this interface that this method writes.
            var verOnly = obj as RcAppBlobApplicationCompatibilityInfoOnly;
            if (obj is RcAppBlobApplicationCompatibilityInfoOnly)
            {
                // The concrete object gets its own field-1 sub-message, so the interface adds one
                // framing layer. The interface Read below expects exactly this field 1 before it
                // reads the concrete fields.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // No instance is passed to StartSubItem for this interface layer. The concrete
                // object is written by the nested Write call inside it.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                Write(verOnly, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            else
            {
                // A runtime type is never an interface type, so this comparison is true for every
                // object that reaches this branch, and any other implementation is passed to
                // ThrowUnexpectedSubtype.
                if (obj.GetType() != typeof(IRcAppBlobApplicationCompatibilityInfoOnly))
                {
                    TypeModel.ThrowUnexpectedSubtype(typeof(IRcAppBlobApplicationCompatibilityInfoOnly), obj.GetType());
                }
            }
        }
        #endregion Write methods

        #region Read methods
        /// <summary>
        /// Reads an IRcAppBlobApplicationCompatibilityInfoOnly from the given <paramref name="source"/>.
        /// </summary>
        /// <param name="TImpl">The implementation type <paramref name="TImpl"/>.</param>
        /// <param name="source">The source reader.</param>
        /// <returns>
        /// A fully initialized object of Type <paramref name="TImpl"/>.
        /// </returns>
        private static IRcAppBlobApplicationCompatibilityInfoOnly Read(
            IRcAppBlobApplicationCompatibilityInfoOnly TImpl,
            global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            // Each pass handles one field of the interface layer. Field 1 holds the concrete
            // object's body.
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                // An unknown field with no instance to fill throws, because an interface cannot be
                // instantiated. When an instance exists, the field is simply skipped.
                if (fieldNumber != 1)
                {
                    if (TImpl == null)
                    {
                        TypeModel.ThrowCannotCreateInstance(typeof(IRcAppBlobApplicationCompatibilityInfoOnly));
                    }

                    source.SkipField();
                    continue;
                }

                // If the caller gave an instance of another implementation, a concrete
                // RcAppBlobApplicationCompatibilityInfoOnly is created and noted, and
                // ProtoReader.Merge moves the existing object's data into it. The cast below then
                // holds.
                if (TImpl != null && !(TImpl is RcAppBlobApplicationCompatibilityInfoOnly))
                {
                    var created = new RcAppBlobApplicationCompatibilityInfoOnly();
                    global::ProtoBuf.ProtoReader.NoteObject(created, source);
                    TImpl = (IRcAppBlobApplicationCompatibilityInfoOnly)global::ProtoBuf.ProtoReader.Merge(source, TImpl, created);
                }

                // When TImpl is null the cast gives null, and the concrete Read creates the
                // instance at its first field header, or at its end if the sub-message is empty.
                var verOnly = (RcAppBlobApplicationCompatibilityInfoOnly)TImpl;
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                // TImpl is replaced by the concrete result, so a later field 1 in the same stream
                // passes that object back in and merges into it.
                TImpl = Read(verOnly, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
            }

            // A message with no field 1 and no caller instance cannot produce an object, so Read
            // throws instead of returning null.
            if (TImpl == null)
            {
                TypeModel.ThrowCannotCreateInstance(typeof(IRcAppBlobApplicationCompatibilityInfoOnly));
            }

            return TImpl;
        }
        #endregion Read methods
        #endregion RcAppBlobApplicationCompatibilityInfoOnly

        #region RcAppBlobApplicationCompatibilityInfoOnly
        #region Write methods
        /// <summary>
        /// Writes the given <paramref name="obj"/> to the given <paramref name="dest"/>.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="dest">The destination writer.</param>
        private static void Write(RcAppBlobApplicationCompatibilityInfoOnly obj, global::ProtoBuf.ProtoWriter dest)
        {
            // Only field 9 is written here. RcAppBlob uses the same number for its
            // ApplicationCompatibilityInfo, so both layouts agree on this field.
            var compInfo = obj.ApplicationCompatibilityInfo;
            if (compInfo == null)
            {
                return;
            }

            // The compatibility info is passed as the instance to StartSubItem, because its nested
            // Write follows within this sub-item.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(compInfo, dest);
            Write(compInfo, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        #endregion Write methods

        #region Read methods
        /// <summary>
        /// Reads a RcAppBlobApplicationCompatibilityInfoOnly from the given <paramref name="source"/>.
        /// </summary>
        /// <param name="TImpl">The implementation type <paramref name="TImpl"/>.</param>
        /// <param name="source">The source reader.</param>
        /// <returns>
        /// A fully initialized object of Type <paramref name="TImpl"/>.
        /// </returns>
        private static RcAppBlobApplicationCompatibilityInfoOnly Read(
            RcAppBlobApplicationCompatibilityInfoOnly TImpl,
            global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            // Only field 9 is kept. For example, a body written by the RcAppBlob writer with
            // fields 2 to 9 loses fields 2 to 8 through SkipField and keeps only the compatibility
            // info.
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                if (TImpl == null)
                {
                    TImpl = new RcAppBlobApplicationCompatibilityInfoOnly();
                    global::ProtoBuf.ProtoReader.NoteObject(TImpl, source);
                }

                if (fieldNumber != 9)
                {
                    source.SkipField();
                    continue;
                }

                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                // The existing ApplicationCompatibilityInfo is passed in, so repeated field-9
                // entries fill the same object.
                var compInfo = Read(TImpl.ApplicationCompatibilityInfo, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                if (compInfo != null)
                {
                    TImpl.ApplicationCompatibilityInfo = compInfo;
                }
            }

            // An empty body still gives a new instance with no compatibility info, and never null.
            if (TImpl == null)
            {
                TImpl = new RcAppBlobApplicationCompatibilityInfoOnly();
                global::ProtoBuf.ProtoReader.NoteObject(TImpl, source);
            }

            return TImpl;
        }
        #endregion Read methods
        #endregion RcAppBlobApplicationCompatibilityInfoOnly

        #region RcAppBlobVersionOnly
        #region Write methods
        /// <summary>
        /// Writes the given <paramref name="obj"/> to the given <paramref name="dest"/>.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="dest">The destination writer.</param>
        private static void Write(IRcAppBlobVersionOnly obj, global::ProtoBuf.ProtoWriter dest)
        {
            // As in the compatibility-info interface writer, only RcAppBlobVersionOnly is written,
            // inside a field-1 sub-message.
            var verOnly = obj as RcAppBlobVersionOnly;
            if (obj is RcAppBlobVersionOnly)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                Write(verOnly, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            else
            {
                // This test is true for any object that reaches this branch, so every other
                // IRcAppBlobVersionOnly implementation is rejected with ThrowUnexpectedSubtype.
                if (obj.GetType() != typeof(IRcAppBlobVersionOnly))
                {
                    TypeModel.ThrowUnexpectedSubtype(typeof(IRcAppBlobVersionOnly), obj.GetType());
                }
            }
        }
        #endregion Write methods

        #region Read methods
        /// <summary>
        /// Reads an IRcAppBlobVersionOnly from the given <paramref name="source"/>.
        /// </summary>
        /// <param name="TImpl">The implementation type <paramref name="TImpl"/>.</param>
        /// <param name="source">The source reader.</param>
        /// <returns>
        /// A fully initialized object of Type <paramref name="TImpl"/>.
        /// </returns>
        private static IRcAppBlobVersionOnly Read(
            IRcAppBlobVersionOnly TImpl,
            global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                // Without an instance, an unknown field throws ThrowCannotCreateInstance, because
                // only field 1 leads to a concrete type that can be created.
                if (fieldNumber != 1)
                {
                    if (TImpl == null)
                    {
                        TypeModel.ThrowCannotCreateInstance(typeof(IRcAppBlobVersionOnly));
                    }

                    source.SkipField();
                    continue;
                }

                // A foreign implementation passed in is replaced by a concrete
                // RcAppBlobVersionOnly, which receives the old object's data through Merge before
                // the body is read.
                if (TImpl != null && !(TImpl is RcAppBlobVersionOnly))
                {
                    var created = new RcAppBlobVersionOnly();
                    global::ProtoBuf.ProtoReader.NoteObject(created, source);
                    TImpl = (IRcAppBlobVersionOnly)global::ProtoBuf.ProtoReader.Merge(source, TImpl, created);
                }

                // The cast is valid here: TImpl is either null, already an RcAppBlobVersionOnly,
                // or the merged object created above.
                var verOnly = (RcAppBlobVersionOnly)TImpl;
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                TImpl = Read(verOnly, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
            }

            // With no field 1 and no instance given, no object can be built, so this throws.
            if (TImpl == null)
            {
                TypeModel.ThrowCannotCreateInstance(typeof(IRcAppBlobVersionOnly));
            }

            return TImpl;
        }
        #endregion Read methods
        #endregion RcAppBlobVersionOnly

        #region RcAppBlobVersionOnly
        #region Write methods
        /// <summary>
        /// Writes the given <paramref name="obj"/> to the given <paramref name="dest"/>.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="dest">The destination writer.</param>
        private static void Write(RcAppBlobVersionOnly obj, global::ProtoBuf.ProtoWriter dest)
        {
            // The version is written at field 5, the same number RcAppBlob uses for
            // SerializableRcAppBlobVersion.
            var serialVersion = obj.SerializableRcAppBlobVersion;
            if (serialVersion == null)
            {
                return;
            }

            // A null version writes no field, and the sub-message stays empty.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(serialVersion, dest);
            Write(serialVersion, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        #endregion Write methods

        #region Read methods
        /// <summary>
        /// Reads a RcAppBlobVersionOnly from the given <paramref name="source"/>.
        /// </summary>
        /// <param name="TImpl">The implementation type <paramref name="TImpl"/>.</param>
        /// <param name="source">The source reader.</param>
        /// <returns>
        /// A fully initialized object of Type <paramref name="TImpl"/>.
        /// </returns>
        private static RcAppBlobVersionOnly Read(
            RcAppBlobVersionOnly TImpl,
            global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            // Only field 5 is read. For example, an RcAppBlob body with fields 2 to 9 yields just
            // the version here, and the name, timestamp, configurations and compatibility info are
            // skipped.
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                if (TImpl == null)
                {
                    TImpl = new RcAppBlobVersionOnly();
                    global::ProtoBuf.ProtoReader.NoteObject(TImpl, source);
                }

                if (fieldNumber != 5)
                {
                    source.SkipField();
                    continue;
                }

                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                // The current version object is passed in to be filled, and a non-null result is
                // stored back.
                var serialVersion = Read(TImpl.SerializableRcAppBlobVersion, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                if (serialVersion != null)
                {
                    TImpl.SerializableRcAppBlobVersion = serialVersion;
                }
            }

            // With no fields present, a new RcAppBlobVersionOnly with no version is returned.
            if (TImpl == null)
            {
                TImpl = new RcAppBlobVersionOnly();
                global::ProtoBuf.ProtoReader.NoteObject(TImpl, source);
            }

            return TImpl;
        }
        #endregion Read methods
        #endregion RcAppBlobVersionOnly

        #region RcAppBlob
        #region Write methods
        /// <summary>
        /// Writes the given <paramref name="obj"/> to the given <paramref name="dest"/>.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="dest">The destination writer.</param>
        private static void Write(IRcAppBlob obj, global::ProtoBuf.ProtoWriter dest)
        {
            // Only the concrete RcAppBlob is written, wrapped in a field-1 sub-message as with the
            // other interface types.
            var verOnly = obj as RcAppBlob;
            if (obj is RcAppBlob)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                Write(verOnly, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            else
            {
                // Every other IRcAppBlob implementation ends in ThrowUnexpectedSubtype, because no
                // runtime type equals the interface type.
                if (obj.GetType() != typeof(IRcAppBlob))
                {
                    TypeModel.ThrowUnexpectedSubtype(typeof(IRcAppBlob), obj.GetType());
                }
            }
        }
        #endregion Write methods

        #region Read methods
        /// <summary>
        /// Reads an IRcAppBlob from the given <paramref name="source"/>.
        /// </summary>
        /// <param name="TImpl">The implementation type <paramref name="TImpl"/>.</param>
        /// <param name="source">The source reader.</param>
        /// <returns>
        /// A fully initialized object of Type <paramref name="TImpl"/>.
        /// </returns>
        private static IRcAppBlob Read(
            IRcAppBlob TImpl,
            global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            // The interface layer is read in the same way as the two interfaces above: an unknown
            // field with no instance throws, a foreign instance is merged into a new RcAppBlob,
            // and field 1 is read into the concrete object.
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                if (fieldNumber != 1)
                {
                    if (TImpl == null)
                    {
                        TypeModel.ThrowCannotCreateInstance(typeof(IRcAppBlob));
                    }

                    source.SkipField();
                    continue;
                }

                // After this step TImpl is either null or an RcAppBlob, so the cast that follows
                // cannot fail.
                if (TImpl != null && !(TImpl is RcAppBlob))
                {
                    var created = new RcAppBlob();
                    global::ProtoBuf.ProtoReader.NoteObject(created, source);
                    TImpl = (IRcAppBlob)global::ProtoBuf.ProtoReader.Merge(source, TImpl, created);
                }

                var verOnly = (RcAppBlob)TImpl;
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                // The concrete RcAppBlob body, with fields 2 to 9, is read by the RcAppBlob
                // overload of Read.
                TImpl = Read(verOnly, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
            }

            // An empty interface layer with no caller instance gives no object, so this throws
            // rather than returning null.
            if (TImpl == null)
            {
                TypeModel.ThrowCannotCreateInstance(typeof(IRcAppBlob));
            }

            return TImpl;
        }
        #endregion Read methods
        #endregion RcAppBlob

        #region RcAppBlob

        #region Write methods
        /// <summary>
        /// Writes the given <paramref name="obj"/> to the given <paramref name="dest"/>.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="dest">The destination writer.</param>
        private static void Write(RcAppBlob obj, global::ProtoBuf.ProtoWriter dest)
        {
            // Fields are written in ascending order from 2 to 9, and field 1 is not used in this
            // body. A null name leaves field 2 out.
            string value = obj.FittingSoftwareName;
            if (value != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(value, dest);
            }

            // Each nested object that is not null gets its own length-delimited sub-item. A null
            // one leaves its field number out of the output entirely.
            var verOnly = obj.SerializableFittingSoftwareVersion;
            if (verOnly != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(verOnly, dest);
                Write(verOnly, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }

            // Timestamp is the only member written without a null check. BclHelpers.WriteDateTime
            // writes it as a nested message, which is why the header uses WireType.String.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.BclHelpers.WriteDateTime(obj.Timestamp, dest);

            // Field 5 is the field that RcAppBlobVersionOnly reads, so a reader of that type can
            // get the version from a full blob body.
            var verOnly1 = obj.SerializableRcAppBlobVersion;
            if (verOnly1 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(verOnly1, dest);
                Write(verOnly1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }

            // The left and right configurations use separate fields, 6 and 7, so each side can be
            // present or missing on its own.
            var verOnly2 = obj.HiFittingConfigurationLeft;
            if (verOnly2 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(verOnly2, dest);
                Write(verOnly2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }

            var verOnly3 = obj.HiFittingConfigurationRight;
            if (verOnly3 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(verOnly3, dest);
                Write(verOnly3, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }

            // The shared FittingConfiguration is written at field 8, after both side-specific
            // configurations.
            var verOnly4 = obj.FittingConfiguration;
            if (verOnly4 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(verOnly4, dest);
                Write(verOnly4, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }

            // Field 9 is the field that RcAppBlobApplicationCompatibilityInfoOnly reads, so a full
            // blob body also serves as a compatibility-info-only body.
            var verOnly5 = obj.ApplicationCompatibilityInfo;
            if (verOnly5 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(verOnly5, dest);
                Write(verOnly5, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        #endregion Write methods
        #endregion RcAppBlob
        #endregion Private methods
    }
}
