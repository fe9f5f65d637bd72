/*
 * Hand-written protobuf-net read and write routines for program data. A Program is read from
 * fields 2 to 8. An IStreamingProgram is carried as a wrapper whose field 1 holds the concrete
 * StreamingProgram as a nested sub-message, and StreamingProgram's own fields are written
 * separately. Enum-valued fields are checked against the accepted values, and anything else raises
 * an enum exception. Nested HiFeature items are handled by the IHiFeature Read and Write overloads
 * of this class.
 */
namespace Norlebex.MobileApps.FittingSerialization
{
	using System.Collections.Generic;

	using ProtoBuf;
	using ProtoBuf.Meta;

	using Norlebex.MobileApps.FittingSerialization.Data.Enums;
	using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
	using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;
	using Norlebex.MobileApps.FittingSerialization.DataTypes;

	public sealed partial class RcAppBlobSerializer : TypeModel
	{
		private static Program Read(Program model, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				// The instance is created on the first field and registered with NoteObject for
				// the reader's object tracking; an empty message gets one after the loop instead.
				if (model == null)
				{
					model = new Program();
					ProtoReader.NoteObject(model, reader);
				}

				switch (fieldNumber)
				{
					case 2:
					{
						int programType = reader.ReadInt32();
						// Accepted values are 0 to 45 inclusive, so 46 or -1 throws.
						if (programType < 0 || programType > 45)
						{
							reader.ThrowEnumException(typeof(ProgramType), programType);
						}
						model.ProgramType = (ProgramType)programType;
						break;
					}
					case 3:
					{
						int programId = reader.ReadInt32();
						if (programId < 0 || programId > 17)
						{
							reader.ThrowEnumException(typeof(ProgramId), programId);
						}
						// Field 3 is stored in TogglePosition as a ProgramId, accepting only 0 to
						// 17.
						model.TogglePosition = (ProgramId)programId;
						break;
					}
					case 4:
					{
						string customName = reader.ReadString();
						// A null string leaves any existing name unchanged.
						if (customName != null)
						{
							model.TranslatedCustomName = customName;
						}
						break;
					}
					case 5:
						model.IsStartupProgram = reader.ReadBoolean();
						break;
					case 6:
					{
						int iconId = reader.ReadInt32();
						// Only the listed ranges are accepted, so 3 or 80 throws while 81 passes.
						bool isKnownIcon = (iconId >= 0 && iconId <= 2)
							|| (iconId >= 10 && iconId <= 17)
							|| (iconId >= 30 && iconId <= 34)
							|| (iconId >= 40 && iconId <= 46)
							|| (iconId >= 50 && iconId <= 62)
							|| (iconId >= 70 && iconId <= 79)
							|| (iconId >= 81 && iconId <= 84);
						if (!isKnownIcon)
						{
							reader.ThrowEnumException(typeof(ProgramIconId), iconId);
						}
						model.IconId = (ProgramIconId)iconId;
						break;
					}
					case 7:
					{
						// Features are appended to an existing list rather than replacing it, so
						// reading into a populated Program keeps its earlier features.
						IList<IHiFeature> existingList = model.HiFeaturesList;
						IList<IHiFeature> hiFeaturesList = existingList ?? new List<IHiFeature>();
						int listFieldNumber = reader.FieldNumber;
						// The loop consumes every consecutive repeated field-7 entry in one pass.
						do
						{
							SubItemToken token = ProtoReader.StartSubItem(reader);
							IHiFeature feature = Read((IHiFeature)null, reader);
							ProtoReader.EndSubItem(token, reader);
							hiFeaturesList.Add(feature);
						}
						while (reader.TryReadFieldHeader(listFieldNumber));

						if (existingList == null)
						{
							model.HiFeaturesList = hiFeaturesList;
						}
						break;
					}
					case 8:
						model.ProgramInstanceIdentifier = reader.ReadUInt32();
						break;
					// Unknown field numbers are skipped so they don't stop the read.
					default:
						reader.SkipField();
						break;
				}
			}

			if (model == null)
			{
				model = new Program();
				ProtoReader.NoteObject(model, reader);
			}

			return model;
		}

		private static void Write(IStreamingProgram instance, ProtoWriter writer)
		{
			// Only StreamingProgram is written, as a field 1 sub-message; other implementations
			// throw.
			StreamingProgram value = instance as StreamingProgram;
			if (value != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				Write(value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
			else if (instance.GetType() != typeof(IStreamingProgram))
			{
				ThrowUnexpectedSubtype(typeof(IStreamingProgram), instance.GetType());
			}
		}

		private static IStreamingProgram Read(IStreamingProgram model, ProtoReader reader)
		{
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				if (field == 1)
				{
					// When the existing model is a different implementation, a fresh
					// StreamingProgram is registered and merged from it, so the cast below
					// succeeds.
					if (model != null && !(model is StreamingProgram))
					{
						StreamingProgram value = new StreamingProgram();
						ProtoReader.NoteObject(value, reader);
						model = (IStreamingProgram)ProtoReader.Merge(reader, model, value);
					}
					StreamingProgram current = (StreamingProgram)model;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					model = Read(current, reader);
					ProtoReader.EndSubItem(token, reader);
					continue;
				}
				// Fields other than 1 are skipped only once an instance exists, because the
				// interface itself cannot be constructed.
				if (model == null)
				{
					ThrowCannotCreateInstance(typeof(IStreamingProgram));
				}
				reader.SkipField();
			}

			// A message with no field 1 and no supplied model cannot produce an instance.
			if (model == null)
			{
				ThrowCannotCreateInstance(typeof(IStreamingProgram));
			}

			return model;
		}

		private static void Write(StreamingProgram instance, ProtoWriter writer)
		{
			StreamingProgramAccessType streamingProgramAccessType = instance.StreamingProgramAccessType;
			int accessTypeValue = (int)streamingProgramAccessType;
			// Zero is left out of the output; values 1 to 10 are written, and anything else, such
			// as 11, throws.
			if (accessTypeValue != 0)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				if (accessTypeValue >= 0 && accessTypeValue <= 10)
				{
					ProtoWriter.WriteInt32(accessTypeValue, writer);
				}
				else
				{
					ProtoWriter.ThrowEnumException(writer, streamingProgramAccessType);
				}
			}

			// Each feature becomes its own field 3 sub-message; a null list writes nothing.
			IList<IHiFeature> hiFeaturesList = instance.HiFeaturesList;
			if (hiFeaturesList != null)
			{
				foreach (IHiFeature current in hiFeaturesList)
				{
					ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
	}
}
