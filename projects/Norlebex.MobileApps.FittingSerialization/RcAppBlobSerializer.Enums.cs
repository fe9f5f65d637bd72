/*
 * Converts four enum types to and from protobuf varint values with protobuf-net's ProtoWriter and
 * ProtoReader, and looks up a type's model key. Each Write emits the field header for field 1
 * itself before the value. Each Read takes only the value, so the reader must already sit on it.
 * Three of the enums are checked against the numbers they accept and raise protobuf-net's enum
 * exception on anything else, while HiFeatureConstraints passes any integer through. The key
 * lookup reads the shared knownTypes map.
 */
namespace Norlebex.MobileApps.FittingSerialization;

using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using ProtoBuf;
using ProtoBuf.Meta;
using System;

public sealed partial class RcAppBlobSerializer : TypeModel
{
    private static void Write(ProgramIconId value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // The accepted set has gaps, so membership is checked value by value rather than as a
        // range. For example, 80 lies between 79 and 81 but is not listed, so it falls through to
        // ThrowEnumException, as do 3 to 9 and 18 to 29.
        switch ((int)value)
        {
            case 0:
            case 1:
            case 2:
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
            case 30:
            case 31:
            case 32:
            case 33:
            case 34:
            case 40:
            case 41:
            case 42:
            case 43:
            case 44:
            case 45:
            case 46:
            case 50:
            case 51:
            case 52:
            case 53:
            case 54:
            case 55:
            case 56:
            case 57:
            case 58:
            case 59:
            case 60:
            case 61:
            case 62:
            case 70:
            case 71:
            case 72:
            case 73:
            case 74:
            case 75:
            case 76:
            case 77:
            case 78:
            case 79:
            case 81:
            case 82:
            case 83:
            case 84:
                ProtoWriter.WriteInt32((int)value, writer);
                return;
        }

        ProtoWriter.ThrowEnumException(writer, value);
    }

    private static ProgramIconId Read(ProgramIconId value, ProtoReader reader)
    {
        int raw = reader.ReadInt32();
        // The list matches the one in Write, so any value Write accepts reads back unchanged and
        // anything else on the wire is rejected.
        switch (raw)
        {
            case 0:
            case 1:
            case 2:
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
            case 30:
            case 31:
            case 32:
            case 33:
            case 34:
            case 40:
            case 41:
            case 42:
            case 43:
            case 44:
            case 45:
            case 46:
            case 50:
            case 51:
            case 52:
            case 53:
            case 54:
            case 55:
            case 56:
            case 57:
            case 58:
            case 59:
            case 60:
            case 61:
            case 62:
            case 70:
            case 71:
            case 72:
            case 73:
            case 74:
            case 75:
            case 76:
            case 77:
            case 78:
            case 79:
            case 81:
            case 82:
            case 83:
            case 84:
                return (ProgramIconId)raw;
        }

        reader.ThrowEnumException(typeof(ProgramIconId), raw);
        // This return is never reached at run time, but the compiler needs it because
        // ThrowEnumException is an ordinary call that, as far as the compiler knows, may return.
        return default(ProgramIconId);
    }

    private static void Write(StreamingProgramAccessType value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int raw = (int)value;
        // The bounds are inclusive: 0 and 10 are written, while -1 or 11 throw.
        if (raw >= 0 && raw <= 10)
        {
            ProtoWriter.WriteInt32(raw, writer);
            return;
        }

        ProtoWriter.ThrowEnumException(writer, value);
    }

    private static StreamingProgramAccessType Read(StreamingProgramAccessType value, ProtoReader reader)
    {
        int raw = reader.ReadInt32();
        // The bounds are the same as in Write, so every written value reads back.
        if (raw >= 0 && raw <= 10)
        {
            return (StreamingProgramAccessType)raw;
        }

        reader.ThrowEnumException(typeof(StreamingProgramAccessType), raw);
        return default(StreamingProgramAccessType);
    }

    private static void Write(HiFeatureConstraints value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // There is no check here, so combined flags or values the enum does not name are written
        // as their raw integers.
        ProtoWriter.WriteInt32((int)value, writer);
    }

    private static HiFeatureConstraints Read(HiFeatureConstraints value, ProtoReader reader)
    {
        // Any integer is accepted, so an unknown number in the stream becomes a
        // HiFeatureConstraints value with no named member.
        return (HiFeatureConstraints)reader.ReadInt32();
    }

    private static void Write(ZoomPosition value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int raw = (int)value;
        // The bounds are inclusive, 0 through 6, and the same range guards Read below.
        if (raw >= 0 && raw <= 6)
        {
            ProtoWriter.WriteInt32(raw, writer);
            return;
        }

        ProtoWriter.ThrowEnumException(writer, value);
    }

    private static ZoomPosition Read(ZoomPosition value, ProtoReader reader)
    {
        int raw = reader.ReadInt32();
        if (raw >= 0 && raw <= 6)
        {
            return (ZoomPosition)raw;
        }

        reader.ThrowEnumException(typeof(ZoomPosition), raw);
        return default(ZoomPosition);
    }

    /// <summary>
    /// This returns the key registered for the type in knownTypes, or -1 when the type was never
    /// registered, so callers can tell unknown types from valid keys.
    /// </summary>
    protected override int GetKeyImpl(System.Type type)
    {
        int key;
        if (knownTypes.TryGetValue(type, out key))
        {
            return key;
        }

        return -1;
    }
}
