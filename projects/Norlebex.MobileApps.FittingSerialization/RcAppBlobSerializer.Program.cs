/*
 * Writes a Program as protocol buffer fields 2 to 8 through protobuf-net's ProtoWriter, in rising
 * field order. A field whose value is zero, null or false is left out entirely, so a reader sees
 * the default for any absent field. Each hi feature becomes its own field 7 entry, a
 * length-delimited sub-message written by the IHiFeature overload of Write.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;
using Norlebex.MobileApps.FittingSerialization.DataTypes;

namespace Norlebex.MobileApps.FittingSerialization
{
    // Writer for Program, the counterpart of Read(Program) in 074 (missing from the generated code).
    public sealed partial class RcAppBlobSerializer : TypeModel
    {
        private static void Write(Program instance, ProtoWriter writer)
        {
            // Example: ProgramType 3 gives the header byte 0x10 (field 2 shifted left three bits,
            // wire type 0) followed by the varint 0x03.
            if (instance.ProgramType != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)instance.ProgramType, writer);
            }

            if (instance.TogglePosition != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)instance.TogglePosition, writer);
            }

            if (instance.TranslatedCustomName != null)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                ProtoWriter.WriteString(instance.TranslatedCustomName, writer);
            }

            // Only true is written, as the varint 1.
            if (instance.IsStartupProgram)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(true, writer);
            }

            if (instance.IconId != 0)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)instance.IconId, writer);
            }

            IList<IHiFeature> hiFeaturesList = instance.HiFeaturesList;
            if (hiFeaturesList != null)
            {
                // An empty list writes nothing, exactly like null.
                foreach (IHiFeature current in hiFeaturesList)
                {
                    ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                    // StartSubItem and EndSubItem must pair around the nested write so the
                    // sub-message gets its length prefix.
                    SubItemToken token = ProtoWriter.StartSubItem(current, writer);
                    Write(current, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }

            if (instance.ProgramInstanceIdentifier != 0)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
                ProtoWriter.WriteUInt32(instance.ProgramInstanceIdentifier, writer);
            }
        }
    }
}
