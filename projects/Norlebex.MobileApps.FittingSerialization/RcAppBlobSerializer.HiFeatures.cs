/*
 * Reads and writes several feature types in protobuf wire format through protobuf-net's
 * ProtoReader and ProtoWriter, as part of a TypeModel. Each Read loops over field headers until
 * ReadFieldHeader returns 0. It fills the instance passed in, or lazily creates one and registers
 * it with NoteObject, and it skips fields it does not know. The two mute types carry one boolean
 * each, on fields 15 and 17, while several other types carry no fields and skip whatever they
 * meet. HiEnumFeature<ZoomPosition> is the one type with a subtype: ZoomControlFeature goes on
 * field 13 as a length-delimited sub-message, written before the base fields 4 (Value) and 5
 * (RangeList). Its Read depends on that order to decide which concrete type to build.
 */
namespace Norlebex.MobileApps.FittingSerialization
{
    using System;
    using ProtoBuf.Meta;

    public sealed partial class RcAppBlobSerializer : TypeModel
    {
        /// <summary>
        /// Reads no fields of its own: every header met is skipped, so the result holds only what
        /// the supplied instance or the constructor set. A caller's obj is reused; otherwise one is
        /// created on the first field, or after the loop for an empty message, so the result is
        /// never null.
        /// </summary>
        private static Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.CrosBalanceFeature Read(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.CrosBalanceFeature obj, ProtoBuf.ProtoReader reader)
        {
            int field;
            // ReadFieldHeader returns 0 at the end of the message or sub-message, which ends the
            // loop; the field number is not needed here because everything is skipped.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (obj == null)
                {
                    var val = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.CrosBalanceFeature();
                    // The new object is registered with the reader as soon as it exists, before
                    // the field is consumed.
                    ProtoBuf.ProtoReader.NoteObject(val, reader);
                    obj = val;
                }
                // Consumes the whole field, whatever its wire type, so the reader stays aligned on
                // the next header.
                reader.SkipField();
            }

            // Reached when the message had no fields, for example a sub-message of length 0; a
            // fresh instance is still returned.
            if (obj == null)
            {
                var val = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.CrosBalanceFeature();
                ProtoBuf.ProtoReader.NoteObject(val, reader);
                obj = val;
            }

            return obj;
        }

        /// <summary>
        /// Writes nothing, so an OutputFeature serializes to an empty message; the Read below skips
        /// any fields it finds.
        /// </summary>
        private static void Write(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.OutputFeature obj, ProtoBuf.ProtoWriter writer)
        {

        }

        /// <summary>
        /// Same shape as the CrosBalanceFeature reader: all fields are skipped and the caller's
        /// instance is reused, or a new one is created.
        /// </summary>
        private static Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.OutputFeature Read(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.OutputFeature obj, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (obj == null)
                {
                    var val = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.OutputFeature();
                    ProtoBuf.ProtoReader.NoteObject(val, reader);
                    obj = val;
                }
                reader.SkipField();
            }

            if (obj == null)
            {
                var val = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.OutputFeature();
                ProtoBuf.ProtoReader.NoteObject(val, reader);
                obj = val;
            }

            return obj;
        }

        /// <summary>
        /// Writes no fields; a SmartFocusFeature round-trips as an empty message.
        /// </summary>
        private static void Write(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.SmartFocusFeature obj, ProtoBuf.ProtoWriter writer)
        {

        }

        /// <summary>
        /// Skips every field and returns the given SmartFocusFeature or a newly created one.
        /// </summary>
        private static Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.SmartFocusFeature Read(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.SmartFocusFeature obj, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (obj == null)
                {
                    var val = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.SmartFocusFeature();
                    ProtoBuf.ProtoReader.NoteObject(val, reader);
                    obj = val;
                }
                reader.SkipField();
            }

            if (obj == null)
            {
                var val = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.SmartFocusFeature();
                ProtoBuf.ProtoReader.NoteObject(val, reader);
                obj = val;
            }

            return obj;
        }

        /// <summary>
        /// Only CanMicBeMuted is written, as a field 15 varint, and only when true. False is left
        /// off the wire, so on reading, an absent field 15 leaves the property as the constructor
        /// or the supplied instance set it.
        /// </summary>
        private static void Write(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.MuteFeature obj, ProtoBuf.ProtoWriter writer)
        {
            var val = obj.CanMicBeMuted;
            if ((val != false))
            {
                // With the varint wire type, WriteBoolean emits 1 for true, so the whole field is
                // the two bytes 0x78 (15 << 3 | 0) and 0x01.
                ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(val, writer);
            }
        }

        /// <summary>
        /// Field 15 sets CanMicBeMuted and every other field is skipped. The instance is created
        /// lazily on the first header, or after the loop when the message is empty.
        /// </summary>
        private static Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.MuteFeature Read(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.MuteFeature obj, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                // Field numbers must match the writer's. A MuteFeature stream uses 15, and a
                // different number here would send the value into default, where it is skipped.
                switch (field)
                {
                    case 15:
                        {
                            if (obj == null)
                            {
                                var val = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.MuteFeature();
                                ProtoBuf.ProtoReader.NoteObject(val, reader);
                                obj = val;
                            }

                            // Each occurrence overwrites the property, so if field 15 appears
                            // twice the last value wins.
                            obj.CanMicBeMuted = reader.ReadBoolean();
                        }

                        break;
                    default:
                        if (obj == null)
                        {
                            var val = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.MuteFeature();
                            ProtoBuf.ProtoReader.NoteObject(val, reader);
                            obj = val;
                        }

                        reader.SkipField();
                        break;
                }
            }

            // For an empty message this still returns a new MuteFeature, with CanMicBeMuted at its
            // constructor value.
            if (obj == null)
            {
                var val = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.MuteFeature();
                ProtoBuf.ProtoReader.NoteObject(val, reader);
                obj = val;
            }

            return obj;
        }

        /// <summary>
        /// Same as the MuteFeature writer but on field 17: the two types share the property name
        /// but not the field number.
        /// </summary>
        private static void Write(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.CrosMuteFeature obj, ProtoBuf.ProtoWriter writer)
        {
            var val = obj.CanMicBeMuted;
            if ((val != false))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(val, writer);
            }
        }

        /// <summary>
        /// Mirrors the MuteFeature reader, with field 17 in place of 15.
        /// </summary>
        private static Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.CrosMuteFeature Read(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.CrosMuteFeature obj, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 17:
                        {
                            if (obj == null)
                            {
                                var val = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.CrosMuteFeature();
                                ProtoBuf.ProtoReader.NoteObject(val, reader);
                                obj = val;
                            }

                            obj.CanMicBeMuted = reader.ReadBoolean();
                        }

                        break;
                    // Any other field number, including 15 from a MuteFeature stream, is skipped
                    // here.
                    default:
                        if (obj == null)
                        {
                            var val = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.CrosMuteFeature();
                            ProtoBuf.ProtoReader.NoteObject(val, reader);
                            obj = val;
                        }

                        reader.SkipField();
                        break;
                }
            }

            if (obj == null)
            {
                var val = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.CrosMuteFeature();
                ProtoBuf.ProtoReader.NoteObject(val, reader);
                obj = val;
            }

            return obj;
        }

        /// <summary>
        /// Writes the subtype marker first, then the base fields. A ZoomControlFeature becomes
        /// field 13, a length-delimited sub-message holding its own fields; its Write emits none,
        /// so the marker is the byte 0x6A (13 &lt;&lt; 3 | 2) followed by length 0. An exact
        /// HiEnumFeature&lt;ZoomPosition&gt; skips field 13, and any other subclass throws. obj
        /// must not be null, since the else branch calls GetType on it.
        /// </summary>
        private static void Write(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal.HiEnumFeature<Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition> obj, ProtoBuf.ProtoWriter writer)
        {
            var val = (obj as Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.ZoomControlFeature);
            if ((obj is Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.ZoomControlFeature))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, writer);
                // StartSubItem reserves the length prefix and EndSubItem fills it in once the
                // subtype's fields are written, so the two calls must stay paired around
                // Write(val).
                var val0 = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                {
                    Write(val, writer);
                }

                ProtoBuf.ProtoWriter.EndSubItem(val0, writer);
            }
            else if ((obj.GetType() != typeof(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal.HiEnumFeature<Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition>)))
            {
                // A subclass other than ZoomControlFeature has no field number in this method, so
                // it is rejected with an exception instead of being written as the base type.
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal.HiEnumFeature<Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition>), obj.GetType());
            }

            var val1 = obj.Value;
            // Undefined is treated as the default and not written. The reader maps wire value 0 to
            // Undefined, so an absent field 4 leaves Value at what the instance already held.
            if ((val1 != Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Undefined))
            {
                // Field 4 is a varint holding the enum's int value as is.
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition val2 = val1;
                // Only the seven named members are accepted; a value cast from an unnamed int,
                // such as (ZoomPosition)99, reaches default and throws through ThrowEnumException.
                switch (val2)
                {
                    case Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Undefined:
                        ProtoBuf.ProtoWriter.WriteInt32(((int)val2), writer);
                        break;

                    case Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Auto:
                        ProtoBuf.ProtoWriter.WriteInt32(((int)val2), writer);
                        break;

                    case Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Left:
                        ProtoBuf.ProtoWriter.WriteInt32(((int)val2), writer);
                        break;

                    case Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Right:
                        ProtoBuf.ProtoWriter.WriteInt32(((int)val2), writer);
                        break;

                    case Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Front:
                        ProtoBuf.ProtoWriter.WriteInt32(((int)val2), writer);
                        break;

                    case Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Back:
                        ProtoBuf.ProtoWriter.WriteInt32(((int)val2), writer);
                        break;

                    case Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Neutral:
                        ProtoBuf.ProtoWriter.WriteInt32(((int)val2), writer);
                        break;

                    default:
                        ProtoBuf.ProtoWriter.ThrowEnumException(writer, val2);
                        break;
                }
            }

            // A null RangeList writes nothing, and so does an empty list, so the two read back
            // alike.
            var val3 = obj.RangeList;
            if ((val3 == null))
            {
            }
            else
            {
                System.Collections.Generic.IList<Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition> list = val3;
                // Written unpacked: each item gets its own field 5 header, so three items produce
                // three headers. The reader accepts this form as well as the packed one.
                foreach (Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition item in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                    Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition val2 = item;
                    // Items go through the same check as Value, but Undefined items are written
                    // too. A list entry of Undefined therefore survives the round trip, while a
                    // Value of Undefined is left off.
                    switch (val2)
                    {
                        case Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Undefined:
                            ProtoBuf.ProtoWriter.WriteInt32(((int)val2), writer);
                            break;

                        case Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Auto:
                            ProtoBuf.ProtoWriter.WriteInt32(((int)val2), writer);
                            break;

                        case Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Left:
                            ProtoBuf.ProtoWriter.WriteInt32(((int)val2), writer);
                            break;

                        case Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Right:
                            ProtoBuf.ProtoWriter.WriteInt32(((int)val2), writer);
                            break;

                        case Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Front:
                            ProtoBuf.ProtoWriter.WriteInt32(((int)val2), writer);
                            break;

                        case Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Back:
                            ProtoBuf.ProtoWriter.WriteInt32(((int)val2), writer);
                            break;

                        case Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Neutral:
                            ProtoBuf.ProtoWriter.WriteInt32(((int)val2), writer);
                            break;

                        default:
                            ProtoBuf.ProtoWriter.ThrowEnumException(writer, val2);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// This method cannot create a HiEnumFeature&lt;ZoomPosition&gt; itself. When obj is null,
        /// only a field 13 header can supply an instance, by reading a ZoomControlFeature. Any
        /// other field, or an empty message, while obj is still null throws through
        /// ThrowCannotCreateInstance. Fields 4 and 5 fill Value and RangeList on whichever instance
        /// is current.
        /// </summary>
        private static Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal.HiEnumFeature<Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition> Read(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal.HiEnumFeature<Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition> obj, ProtoBuf.ProtoReader reader)
        {
            // value0 holds the last decoded enum and is shared by the field 4 and field 5 decoding
            // paths.
            Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition value0 = default(Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition);
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 4:
                        {
                            // Field 4 arriving before any field 13, with no supplied instance,
                            // throws here. The writer puts field 13 ahead of field 4, which keeps
                            // this order valid for ZoomControlFeature data; data written for the
                            // base type needs an instance from the caller.
                            if (obj == null)
                            {
                                ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal.HiEnumFeature<Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition>));
                                obj = default(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal.HiEnumFeature<Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition>);
                            }

                            var val1 = reader.ReadInt32();
                            // Wire values 0 to 6 map to Undefined through Neutral in declaration
                            // order. For example, 4 gives Front. Anything else throws
                            // through ThrowEnumException.
                            switch (val1)
                            {
                                case 0:
                                    value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Undefined;
                                    break;

                                case 1:
                                    value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Auto;
                                    break;

                                case 2:
                                    value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Left;
                                    break;

                                case 3:
                                    value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Right;
                                    break;

                                case 4:
                                    value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Front;
                                    break;

                                case 5:
                                    value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Back;
                                    break;

                                case 6:
                                    value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Neutral;
                                    break;

                                default:
                                    reader.ThrowEnumException(typeof(Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition), val1);
                                    break;
                            }

                            // Each field 4 overwrites Value, so the last one in the stream wins.
                            obj.Value = value0;
                        }

                        break;
                    case 5:
                        {
                            if (obj == null)
                            {
                                ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal.HiEnumFeature<Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition>));
                                obj = default(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal.HiEnumFeature<Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition>);
                            }

                            // val12 remembers the list the instance already had, so the end of
                            // this case can tell it apart from a list created below.
                            var val11 = obj.RangeList;
                            var val12 = val11;
                            // A missing list is replaced by a new List, which is attached to obj
                            // only after all items are read.
                            if ((val11 == null))
                            {
                                val11 = new System.Collections.Generic.List<Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition>();
                            }

                            // Handles both encodings. A length-delimited field 5 is a packed run
                            // of varints read until the sub-item ends, so the bytes 2A 02 01 04
                            // give Auto and Front. Otherwise each item has its own varint header,
                            // and the do-while reads consecutive field 5 headers.
                            if ((reader.WireType == ProtoBuf.WireType.String))
                            {
                                var val13 = ProtoBuf.ProtoReader.StartSubItem(reader);
                                // HasSubValue stays true while varint data remains before the
                                // sub-item's end.
                                while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                                {
                                    var val14 = val11;
                                    var val15 = reader.ReadInt32();
                                    switch (val15)
                                    {
                                        case 0:
                                            value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Undefined;
                                            break;

                                        case 1:
                                            value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Auto;
                                            break;

                                        case 2:
                                            value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Left;
                                            break;

                                        case 3:
                                            value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Right;
                                            break;

                                        case 4:
                                            value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Front;
                                            break;

                                        case 5:
                                            value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Back;
                                            break;

                                        case 6:
                                            value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Neutral;
                                            break;

                                        default:
                                            reader.ThrowEnumException(typeof(Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition), val15);
                                            break;
                                    }

                                    var val16 = value0;
                                    // Items are appended, so a list that already held entries
                                    // keeps them, and the stream's entries follow.
                                    val14.Add(val16);
                                }

                                ProtoBuf.ProtoReader.EndSubItem(val13, reader);
                            }
                            else
                            {
                                // The current field number, 5, is kept so that TryReadFieldHeader
                                // consumes the next header only if it is field 5 again; any other
                                // header is left for the outer loop.
                                var val1 = reader.FieldNumber;
                                do
                                {
                                    var val14 = val11;
                                    var val15 = reader.ReadInt32();
                                    switch (val15)
                                    {
                                        case 0:
                                            value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Undefined;
                                            break;

                                        case 1:
                                            value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Auto;
                                            break;

                                        case 2:
                                            value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Left;
                                            break;

                                        case 3:
                                            value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Right;
                                            break;

                                        case 4:
                                            value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Front;
                                            break;

                                        case 5:
                                            value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Back;
                                            break;

                                        case 6:
                                            value0 = Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition.Neutral;
                                            break;

                                        default:
                                            reader.ThrowEnumException(typeof(Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition), val15);
                                            break;
                                    }

                                    var val16 = value0;
                                    val14.Add(val16);
                                }
                                while (reader.TryReadFieldHeader(val1));
                            }

                            // If obj already had a list, items went straight into it and nothing
                            // is reassigned; only a freshly created list is set on obj. For
                            // example, with RangeList null, val12 starts null and val11 becomes a
                            // new List. The references differ, so val12 takes the new list and it
                            // is stored.
                            val12 = ((object)val12 == (object)val11 ? null : val11);
                            if ((val12 != null))
                            {
                                obj.RangeList = val12;
                            }
                        }

                        break;
                    case 13:
                        {
                            // A supplied instance of the exact base type is upgraded. A new
                            // ZoomControlFeature is created and registered, Merge carries the
                            // state already on obj into it, and then it replaces obj.
                            if ((obj != null) && !(obj is Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.ZoomControlFeature))
                            {
                                var val21 = reader;
                                var val22 = obj;
                                var val23 = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.ZoomControlFeature();
                                ProtoBuf.ProtoReader.NoteObject(val23, reader);
                                var val20 = ((Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.ZoomControlFeature)ProtoBuf.ProtoReader.Merge(val21, val22, val23));
                                obj = val20;
                            }

                            // When obj is null this cast gives null and the nested Read creates
                            // the ZoomControlFeature; otherwise the existing instance is filled.
                            var val19 = ((Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.ZoomControlFeature)(obj));
                            // The subtype's fields sit inside a length-delimited sub-message.
                            // StartSubItem and EndSubItem bound the nested Read to it, so it stops
                            // at its end instead of consuming the base fields that follow.
                            var val24 = ProtoBuf.ProtoReader.StartSubItem(reader);
                            var val18 = Read(val19, reader);
                            ProtoBuf.ProtoReader.EndSubItem(val24, reader);
                            // From here on obj is a ZoomControlFeature, so later fields 4 and 5
                            // fill it and the cannot-create error no longer applies.
                            obj = val18;
                        }

                        break;
                    default:
                        // Unknown fields also need an instance first, so with obj null they throw
                        // rather than being skipped.
                        if (obj == null)
                        {
                            ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal.HiEnumFeature<Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition>));
                            obj = default(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal.HiEnumFeature<Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition>);
                        }

                        reader.SkipField();
                        break;
                }
            }

            // An empty message with no supplied instance has nothing to build from and throws.
            if (obj == null)
            {
                ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal.HiEnumFeature<Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition>));
                obj = default(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.Internal.HiEnumFeature<Norlebex.MobileApps.FittingSerialization.Data.Enums.ZoomPosition>);
            }

            return obj;
        }

        /// <summary>
        /// ZoomControlFeature adds no fields of its own; its sub-message is empty and serves only
        /// to mark the subtype.
        /// </summary>
        private static void Write(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.ZoomControlFeature obj, ProtoBuf.ProtoWriter writer)
        {

        }

        /// <summary>
        /// Skips every field in the field 13 sub-message and returns the given instance, or creates
        /// one when the HiEnumFeature reader passed null.
        /// </summary>
        private static Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.ZoomControlFeature Read(Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.ZoomControlFeature obj, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (obj == null)
                {
                    var val = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.ZoomControlFeature();
                    ProtoBuf.ProtoReader.NoteObject(val, reader);
                    obj = val;
                }
                reader.SkipField();
            }

            if (obj == null)
            {
                var val = new Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.ZoomControlFeature();
                ProtoBuf.ProtoReader.NoteObject(val, reader);
                obj = val;
            }

            return obj;
        }
    }
}
