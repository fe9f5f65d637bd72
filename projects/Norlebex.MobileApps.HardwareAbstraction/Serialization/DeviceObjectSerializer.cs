using Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.ControllerTypes;
using System;
using System.Collections.Generic;

namespace Norlebex.MobileApps.HardwareAbstraction.Serialization
{
    /// <summary>
    /// Class used to serialize and de-serilize a device object
    /// </summary>
    public static class DeviceObjectSerializer
    {
        /// <summary>
        /// Length in bytes of the Object ID
        /// </summary>
        private const byte ObjectIdLength = 2;

        /// <summary>
        /// Dictionary store number of serialized bytes for each Object ID
        /// </summary>
        private static readonly IReadOnlyDictionary<ushort, byte> LengthByObjectId = new Dictionary<ushort, byte>
        {
            { (ushort)DeviceObjectId.ReceiverId, 7 },
            { (ushort)DeviceObjectId.ImplantLockState, 3 },
            { (ushort)DeviceObjectId.ImplantInfo, 24 },
            { (ushort)DeviceObjectId.HeliosPifAddress, 6 },
            { (ushort)DeviceObjectId.GhostAutomatState, 13 },
            { (ushort)DeviceObjectId.BasSpatial, 3 },
            { (ushort)DeviceObjectId.AutomatIndex, 3 },
            { (ushort)DeviceObjectId.AutomatState, 13 },
            { (ushort)DeviceObjectId.EndUserProgram, 3 },
            { (ushort)DeviceObjectId.DeviceDataLogging, 6 },
            { (ushort)DeviceObjectId.UserDataLogging, 8 },
            { (ushort)DeviceObjectId.AcclimatizationDataLogging, 4 }
        };

        /// <summary>
        /// Dictionary to store serializer of an object for each object ID
        /// </summary>
        private static readonly IReadOnlyDictionary<ushort, SerializationMethod> Serializers =
            new Dictionary<ushort, SerializationMethod>
        {
            { (ushort)DeviceObjectId.ReceiverId, SerializeReceiverId },
            { (ushort)DeviceObjectId.ImplantLockState, SerializeImplantLockState },
            { (ushort)DeviceObjectId.ImplantInfo, SerializeImplantInfo },
            { (ushort)DeviceObjectId.HeliosPifAddress, SerializeHeliosPifAddress },
            { (ushort)DeviceObjectId.GhostAutomatState, SerializeGhostAutomatState },
            { (ushort)DeviceObjectId.BasSpatial, SerializeBasSpatial },
            { (ushort)DeviceObjectId.AutomatIndex, SerializeAutomatIndex },
            { (ushort)DeviceObjectId.AutomatState, SerializeAutomatState },
            { (ushort)DeviceObjectId.EndUserProgram, SerializeEndUserProgram },
            { (ushort)DeviceObjectId.DeviceDataLogging, SerializeDeviceDataLogging },
            { (ushort)DeviceObjectId.UserDataLogging, SerializeUserDataLogging },
            { (ushort)DeviceObjectId.AcclimatizationDataLogging, SerializeAcclimatizationDataLogging }
        };

        /// <summary>
        /// Dictionary to store de-serializer of an object for each object ID
        /// </summary>
        private static readonly IReadOnlyDictionary<ushort, DeSerializationMethod> DeSerializers =
            new Dictionary<ushort, DeSerializationMethod>
        {
            { (ushort)DeviceObjectId.ReceiverId, DeSerializeReceiverId },
            { (ushort)DeviceObjectId.ImplantLockState, DeSerializeImplantLockState },
            { (ushort)DeviceObjectId.ImplantInfo, DeSerializeImplantInfo },
            { (ushort)DeviceObjectId.HeliosPifAddress, DeSerializeHeliosPifAddress },
            { (ushort)DeviceObjectId.GhostAutomatState, DeSerializeGhostAutomatState },
            { (ushort)DeviceObjectId.BasSpatial, DeSerializeBasSpatial },
            { (ushort)DeviceObjectId.AutomatIndex, DeSerializeAutomatIndex },
            { (ushort)DeviceObjectId.AutomatState, DeSerializeAutomatState },
            { (ushort)DeviceObjectId.EndUserProgram, DeSerializeEndUserProgram },
            { (ushort)DeviceObjectId.DeviceDataLogging, DeSerializeDeviceDataLogging },
            { (ushort)DeviceObjectId.UserDataLogging, DeSerializeUserDataLogging },
            { (ushort)DeviceObjectId.AcclimatizationDataLogging, DeSerializeAcclimatizationDataLogging }
        };

        /// <summary>
        /// Serialize/De-serialize function definition
        /// </summary>
        /// <param name="deviceObject">deviceObject to serialize</param>
        /// <param name="offset">Index offset in byte array to start the serialization in</param>
        /// <param name="bytes">Byte array to serialize the object to</param>
        private delegate void SerializationMethod(IDeviceObject deviceObject, ref int offset, byte[] bytes);

        /// <summary>
        /// Device object De-serialize function definition
        /// </summary>
        /// <param name="offset">Index offset in byte array to start the de-serialization in</param>
        /// <param name="bytes">Byte array to de-serialize the object from</param>
        /// <returns>De-serialized device object</returns>
        private delegate IDeviceObject DeSerializationMethod(ref int offset, byte[] bytes);

        /// <summary>
        /// Method used to serialize a device object into a byte array
        /// </summary>
        /// <param name="deviceObject">device object to serialize</param>
        /// <param name="offset">Index offset in byte array to start the serialization in</param>
        /// <param name="bytes">Byte array to serialize the object to</param>
        public static void Serialize(IDeviceObject deviceObject, ref int offset, byte[] bytes)
        {
            // Validation comes first so that an unknown identifier throws before anything is
            // written to the buffer or the offset is moved. The caller must pass a buffer with
            // room for GetSerializedLength bytes from the offset; the offset ends just past the
            // record.
            ValidateObjectId(deviceObject.ObjectId);

            // The identifier always takes two bytes, little-endian, ahead of the body. The lengths
            // in LengthByObjectId count these two bytes, so a body is always two bytes shorter
            // than its listed length.
            byte[] objectId = ControllerUInt16.Serialize(deviceObject.ObjectId, ControllerByteOrder.Little);
            Array.Copy(objectId, 0, bytes, offset, ObjectIdLength);
            offset += ObjectIdLength;

            // Every identifier defined in DeviceObjectId needs an entry in Serializers,
            // DeSerializers and LengthByObjectId. Validation checks only the enum, so a defined
            // but unlisted identifier fails here with a lookup exception after the identifier
            // bytes are already written.
            Serializers[deviceObject.ObjectId](deviceObject, ref offset, bytes);
        }

        /// <summary>
        /// Method used to de-serialize a device object from a byte array
        /// </summary>
        /// <param name="offset">Index offset in byte array to start the de-serialization in</param>
        /// <param name="bytes">Byte array to de-serialize the object from</param>
        /// <returns>De-serialized device object</returns>
        public static IDeviceObject DeSerialize(ref int offset, byte[] bytes)
        {
            // The offset moves past the two identifier bytes before validation. If the identifier
            // is rejected, the exception is thrown with the offset already two bytes further on.
            var objectId = ControllerUInt16.DeSerialize(ref offset, bytes, ControllerByteOrder.Little);

            ValidateObjectId(objectId);

            // The matching reader consumes exactly the body bytes, so the offset ends just past
            // this record and the next record can be read from there.
            return DeSerializers[objectId](ref offset, bytes);
        }

        /// <summary>
        /// Returns the serialized length in bytes of a Device Object
        /// </summary>
        /// <param name="objectId">Object ID in the byte array</param>
        /// <returns>Length in bytes of the de-serialized object</returns>
        public static byte GetSerializedLength(DeviceObjectId objectId)
        {
            return GetSerializedLength((ushort)objectId);
        }

        /// <summary>
        /// Returns the serialized length in bytes of a Device Object
        /// </summary>
        /// <param name="deviceObject">Device object to check the length for</param>
        /// <returns>Length in bytes of the de-serialized object</returns>
        public static byte GetSerializedLength(IDeviceObject deviceObject)
        {
            return GetSerializedLength(deviceObject.ObjectId);
        }

        /// <summary>
        /// Returns the serialized length in bytes of a Device Object
        /// </summary>
        /// <param name="objectId">Object ID in the byte array</param>
        /// <returns>Length in bytes of the de-serialized object</returns>
        public static byte GetSerializedLength(ushort objectId)
        {
            // Unknown identifiers throw here too, so callers cannot size a buffer for a record
            // this class cannot write.
            ValidateObjectId(objectId);

            // Each length is the two identifier bytes plus the body. For example, 13 for
            // AutomatState is 2 + 1 state byte + 3 class bytes + 3 proportions of 2 bytes each + 1
            // trigger byte.
            return LengthByObjectId[objectId];
        }

        /// <summary>
        /// Processors device object ID value and verify it is part of the recognized IDs
        /// </summary>
        /// <param name="objectId">Device Object ID to verify</param>
        private static void ValidateObjectId(ushort objectId)
        {
            // Throw exception if element does not exist in enum
            if (!Enum.IsDefined(typeof(DeviceObjectId), objectId))
            {
                // Undefined identifiers are reported with ArgumentException. The numeric value is
                // included in the message so rejected input from the device can be traced.
                throw new ArgumentException(objectId + " is not a recognized device object identifier", "objectId");
            }
        }

        /// <summary>
        /// Serialize receiver ID
        /// </summary>
        /// <param name="deviceObject">Receiver ID object to serialize</param>
        /// <param name="offset">Index offset in byte array to start the serialization in</param>
        /// <param name="bytes">Byte array to serialize the object to</param>
        private static void SerializeReceiverId(IDeviceObject deviceObject, ref int offset, byte[] bytes)
        {
            // The cast throws if the object's type does not match its ObjectId. Each identifier
            // must be carried only by its own object class.
            ReceiverIdDataObject objectDerived = (ReceiverIdDataObject)deviceObject;

            // Member rawValueVref
            byte[] rawValueVrefBytes = ControllerUInt16.Serialize(objectDerived.RawValueVref, ControllerByteOrder.Little);
            // The body is 2 + 2 + 1 = 5 bytes, which matches the listed length of 7 once the
            // identifier is added. The field order must stay the same as in DeSerializeReceiverId.
            Array.Copy(rawValueVrefBytes, 0, bytes, offset, rawValueVrefBytes.Length);
            offset += rawValueVrefBytes.Length;

            // Member rawValueV1
            byte[] rawValueV1Bytes = ControllerUInt16.Serialize(objectDerived.RawValueV1, ControllerByteOrder.Little);
            Array.Copy(rawValueV1Bytes, 0, bytes, offset, rawValueV1Bytes.Length);
            offset += rawValueV1Bytes.Length;

            // Member measurementBridgeFactor
            byte[] measurementBridgeFactorBytes = ControllerByte.Serialize(objectDerived.MeasurementBridgeFactor, ControllerByteOrder.Little);
            Array.Copy(measurementBridgeFactorBytes, 0, bytes, offset, measurementBridgeFactorBytes.Length);
            offset += measurementBridgeFactorBytes.Length;
        }

        /// <summary>
        /// Serialize implant lock state
        /// </summary>
        /// <param name="deviceObject">Implant lock state to serialize</param>
        /// <param name="offset">Index offset in byte array to start the serialization in</param>
        /// <param name="bytes">Byte array to serialize the object to</param>
        private static void SerializeImplantLockState(IDeviceObject deviceObject, ref int offset, byte[] bytes)
        {
            ImplantLockStateObject objectDerived = (ImplantLockStateObject)deviceObject;

            // Member implantLockState
            byte[] implantLockStateBytes = ControllerByte.Serialize((byte)objectDerived.ImplantLockState, ControllerByteOrder.Little);
            Array.Copy(implantLockStateBytes, 0, bytes, offset, implantLockStateBytes.Length);
            offset += implantLockStateBytes.Length;
        }

        /// <summary>
        /// Serialize implant info
        /// </summary>
        /// <param name="deviceObject">Implant info to serialize</param>
        /// <param name="offset">Index offset in byte array to start the serialization in</param>
        /// <param name="bytes">Byte array to serialize the object to</param>
        private static void SerializeImplantInfo(IDeviceObject deviceObject, ref int offset, byte[] bytes)
        {
            // The array length is written as it stands, with no length prefix. The reader always
            // takes 11 values, so ID must hold exactly 11 entries to fill 22 bytes and keep the
            // listed length of 24.
            ImplantInfoObject objectDerived = (ImplantInfoObject)deviceObject;

            // Member id
            byte[] idBytes = ControllerArrayUInt16UnSized.Serialize(objectDerived.ID, ControllerByteOrder.Little);
            // Any other array length moves the offset by a different amount than
            // GetSerializedLength reports, and the record will not read back correctly.
            Array.Copy(idBytes, 0, bytes, offset, idBytes.Length);
            offset += idBytes.Length;
        }

        /// <summary>
        /// Serialize helios pif address
        /// </summary>
        /// <param name="deviceObject">Helios pif address to serialize</param>
        /// <param name="offset">Index offset in byte array to start the serialization in</param>
        /// <param name="bytes">Byte array to serialize the object to</param>
        private static void SerializeHeliosPifAddress(IDeviceObject deviceObject, ref int offset, byte[] bytes)
        {
            HeliosPifAddressObject objectDerived = (HeliosPifAddressObject)deviceObject;

            // Member heliosPifAddress
            byte[] heliosPifAddressBytes = ControllerUInt32.Serialize(objectDerived.HeliosPifAddress, ControllerByteOrder.Little);
            Array.Copy(heliosPifAddressBytes, 0, bytes, offset, heliosPifAddressBytes.Length);
            offset += heliosPifAddressBytes.Length;
        }

        /// <summary>
        /// Serialize ghost automat state
        /// </summary>
        /// <param name="deviceObject">Ghost automat state to serialize</param>
        /// <param name="offset">Index offset in byte array to start the serialization in</param>
        /// <param name="bytes">Byte array to serialize the object to</param>
        private static void SerializeGhostAutomatState(IDeviceObject deviceObject, ref int offset, byte[] bytes)
        {
            // The body is 1 + 3 + 6 + 1 = 11 bytes, and 13 with the identifier. ActiveClasses must
            // hold 3 bytes and ClassProportions 3 values, because the reader takes fixed counts of
            // 3.
            GhostAutomatStateObject objectDerived = (GhostAutomatStateObject)deviceObject;

            // Member automatState
            byte[] automatStateBytes = ControllerByte.Serialize((byte)objectDerived.AutomatState, ControllerByteOrder.Little);
            Array.Copy(automatStateBytes, 0, bytes, offset, automatStateBytes.Length);
            offset += automatStateBytes.Length;

            // Member activeClasses
            byte[] activeClassesBytes = ControllerArrayByteUnSized.Serialize(objectDerived.ActiveClasses, ControllerByteOrder.Little);
            // Neither array is prefixed with its length. The element counts are known only from
            // the fixed counts used in the reader.
            Array.Copy(activeClassesBytes, 0, bytes, offset, activeClassesBytes.Length);
            offset += activeClassesBytes.Length;

            // Member classProportions
            byte[] classProportionsBytes = ControllerArrayUInt16UnSized.Serialize(objectDerived.ClassProportions, ControllerByteOrder.Little);
            Array.Copy(classProportionsBytes, 0, bytes, offset, classProportionsBytes.Length);
            offset += classProportionsBytes.Length;

            // Member exclusiveTrigger
            byte[] exclusiveTriggerBytes = ControllerByte.Serialize((byte)objectDerived.ExclusiveTrigger, ControllerByteOrder.Little);
            Array.Copy(exclusiveTriggerBytes, 0, bytes, offset, exclusiveTriggerBytes.Length);
            offset += exclusiveTriggerBytes.Length;
        }

        /// <summary>
        /// Serialize bas spatial
        /// </summary>
        /// <param name="deviceObject">Bas spatial state to serialize</param>
        /// <param name="offset">Index offset in byte array to start the serialization in</param>
        /// <param name="bytes">Byte array to serialize the object to</param>
        private static void SerializeBasSpatial(IDeviceObject deviceObject, ref int offset, byte[] bytes)
        {
            BasSpatialObject objectDerived = (BasSpatialObject)deviceObject;

            // Member basSpatial
            byte[] basSpatial = ControllerByte.Serialize((byte)objectDerived.BasSpatial, ControllerByteOrder.Little);
            Array.Copy(basSpatial, 0, bytes, offset, basSpatial.Length);
            offset += basSpatial.Length;
        }

        /// <summary>
        /// Serialize automat index
        /// </summary>
        /// <param name="deviceObject">Automat index to serialize</param>
        /// <param name="offset">Index offset in byte array to start the serialization in</param>
        /// <param name="bytes">Byte array to serialize the object to</param>
        private static void SerializeAutomatIndex(IDeviceObject deviceObject, ref int offset, byte[] bytes)
        {
            AutomatIndexObject objectDerived = (AutomatIndexObject)deviceObject;

            // Member automatIndex
            byte[] automatIndex = ControllerByte.Serialize(objectDerived.AutomatIndex, ControllerByteOrder.Little);
            Array.Copy(automatIndex, 0, bytes, offset, automatIndex.Length);
            offset += automatIndex.Length;
        }

        /// <summary>
        /// Serialize automat state
        /// </summary>
        /// <param name="deviceObject">Automat state to serialize</param>
        /// <param name="offset">Index offset in byte array to start the serialization in</param>
        /// <param name="bytes">Byte array to serialize the object to</param>
        private static void SerializeAutomatState(IDeviceObject deviceObject, ref int offset, byte[] bytes)
        {
            // This record uses the same layout and field order as the ghost variant: 1 state byte,
            // 3 class bytes, 3 little-endian ushort proportions and 1 trigger byte, 13 bytes with
            // the identifier.
            AutomatStateObject objectDerived = (AutomatStateObject)deviceObject;

            // Member automatState
            byte[] automatStateBytes = ControllerByte.Serialize((byte)objectDerived.AutomatState, ControllerByteOrder.Little);
            Array.Copy(automatStateBytes, 0, bytes, offset, automatStateBytes.Length);
            offset += automatStateBytes.Length;

            // Member activeClasses
            byte[] activeClassesBytes = ControllerArrayByteUnSized.Serialize(objectDerived.ActiveClasses, ControllerByteOrder.Little);
            // ActiveClasses must hold exactly 3 entries and ClassProportions exactly 3 values, or
            // the record length and the reader's offsets no longer agree.
            Array.Copy(activeClassesBytes, 0, bytes, offset, activeClassesBytes.Length);
            offset += activeClassesBytes.Length;

            // Member classProportions
            byte[] classProportionsBytes = ControllerArrayUInt16UnSized.Serialize(objectDerived.ClassProportions, ControllerByteOrder.Little);
            Array.Copy(classProportionsBytes, 0, bytes, offset, classProportionsBytes.Length);
            offset += classProportionsBytes.Length;

            // Member exclusiveTrigger
            byte[] exclusiveTriggerBytes = ControllerByte.Serialize((byte)objectDerived.ExclusiveTrigger, ControllerByteOrder.Little);
            Array.Copy(exclusiveTriggerBytes, 0, bytes, offset, exclusiveTriggerBytes.Length);
            offset += exclusiveTriggerBytes.Length;
        }

        /// <summary>
        /// Serialize end user program
        /// </summary>
        /// <param name="deviceObject">end user program to serialize</param>
        /// <param name="offset">Index offset in byte array to start the serialization in</param>
        /// <param name="bytes">Byte array to serialize the object to</param>
        private static void SerializeEndUserProgram(IDeviceObject deviceObject, ref int offset, byte[] bytes)
        {
            EndUserProgramObject objectDerived = (EndUserProgramObject)deviceObject;

            // Member endUserProgram
            byte[] endUserProgringramBytes = ControllerByte.Serialize(objectDerived.EndUserProgram, ControllerByteOrder.Little);
            // One byte is stored, 3 with the identifier.
            Array.Copy(endUserProgringramBytes, 0, bytes, offset, endUserProgringramBytes.Length);
            offset += endUserProgringramBytes.Length;
        }

        /// <summary>
        /// Serialize device data logging
        /// </summary>
        /// <param name="deviceObject">Device data logging to serialize</param>
        /// <param name="offset">Index offset in byte array to start the serialization in</param>
        /// <param name="bytes">Byte array to serialize the object to</param>
        private static void SerializeDeviceDataLogging(IDeviceObject deviceObject, ref int offset, byte[] bytes)
        {
            DeviceDataLoggingObject objectDerived = (DeviceDataLoggingObject)deviceObject;

            // Member deviceDataLogging
            byte[] deviceDataLoggingBytes = ControllerUInt32.Serialize(objectDerived.DeviceDataLogging, ControllerByteOrder.Little);
            Array.Copy(deviceDataLoggingBytes, 0, bytes, offset, deviceDataLoggingBytes.Length);
            offset += deviceDataLoggingBytes.Length;
        }

        /// <summary>
        /// Serialize user data logging
        /// </summary>
        /// <param name="deviceObject">User data logging to serialize</param>
        /// <param name="offset">Index offset in byte array to start the serialization in</param>
        /// <param name="bytes">Byte array to serialize the object to</param>
        private static void SerializeUserDataLogging(IDeviceObject deviceObject, ref int offset, byte[] bytes)
        {
            UserDataLoggingObject objectDerived = (UserDataLoggingObject)deviceObject;

            // Member bootCount
            byte[] bootCountBytes = ControllerUInt16.Serialize(objectDerived.BootCount, ControllerByteOrder.Little);
            Array.Copy(bootCountBytes, 0, bytes, offset, bootCountBytes.Length);
            offset += bootCountBytes.Length;

            // Member loggedSecondsSinceLastReset
            byte[] loggedSecondsSinceLastResetBytes = ControllerUInt32.Serialize(objectDerived.LoggedSecondsSinceLastReset, ControllerByteOrder.Little);
            Array.Copy(loggedSecondsSinceLastResetBytes, 0, bytes, offset, loggedSecondsSinceLastResetBytes.Length);
            offset += loggedSecondsSinceLastResetBytes.Length;
        }

        /// <summary>
        /// Serialize acclimatization data logging
        /// </summary>
        /// <param name="deviceObject">Acclimatization data logging to serialize</param>
        /// <param name="offset">Index offset in byte array to start the serialization in</param>
        /// <param name="bytes">Byte array to serialize the object to</param>
        private static void SerializeAcclimatizationDataLogging(IDeviceObject deviceObject, ref int offset, byte[] bytes)
        {
            AcclimatizationDataLoggingObject objectDerived = (AcclimatizationDataLoggingObject)deviceObject;

            // Member accliamtizationDataLogging
            byte[] accliamtizationDataLoggingBytes = ControllerUInt16.Serialize(objectDerived.AcclimatizationDataLogging, ControllerByteOrder.Little);
            // The two bytes are written little-endian, 4 with the identifier.
            Array.Copy(accliamtizationDataLoggingBytes, 0, bytes, offset, accliamtizationDataLoggingBytes.Length);
            offset += accliamtizationDataLoggingBytes.Length;
        }

        /// <summary>
        /// De-serialize receiver ID
        /// </summary>
        /// <param name="offset">Index offset in byte array to start the de-serialization in</param>
        /// <param name="bytes">Byte array to de-serialize the object from</param>
        /// <returns>De-serialized device object</returns>
        private static IDeviceObject DeSerializeReceiverId(ref int offset, byte[] bytes)
        {
            // Member rawValueVref
            ushort rawValueVref = ControllerUInt16.DeSerialize(ref offset, bytes, ControllerByteOrder.Little);

            // Member rawValueV1
            ushort rawValueV1 = ControllerUInt16.DeSerialize(ref offset, bytes, ControllerByteOrder.Little);

            // Member measurementBridgeFactor
            byte measurementBridgeFactor = ControllerByte.DeSerialize(ref offset, bytes, ControllerByteOrder.Little);

            // The read order must match SerializeReceiverId: Vref, then V1, then the factor byte.
            return new ReceiverIdDataObject(rawValueVref, rawValueV1, measurementBridgeFactor);
        }

        /// <summary>
        /// De-serialize implant lock state
        /// </summary>
        /// <param name="offset">Index offset in byte array to start the de-serialization in</param>
        /// <param name="bytes">Byte array to de-serialize the object from</param>
        /// <returns>De-serialized device object</returns>
        private static IDeviceObject DeSerializeImplantLockState(ref int offset, byte[] bytes)
        {
            // Member implantLockState
            IMPLANT_LOCK_STATE_T implantLockState = (IMPLANT_LOCK_STATE_T)ControllerByte.DeSerialize(ref offset, bytes, ControllerByteOrder.Little);

            // The byte is cast straight to the enum without a range check. A byte with no named
            // member still produces an object, holding an undefined enum value.
            return new ImplantLockStateObject(implantLockState);
        }

        /// <summary>
        /// De-serialize implant info
        /// </summary>
        /// <param name="offset">Index offset in byte array to start the de-serialization in</param>
        /// <param name="bytes">Byte array to de-serialize the object from</param>
        /// <returns>De-serialized device object</returns>
        private static IDeviceObject DeSerializeImplantInfo(ref int offset, byte[] bytes)
        {
            // Member id
            ushort[] id = ControllerArrayUInt16UnSized.DeSerialize(ref offset, bytes, 11, ControllerByteOrder.Little);

            // Exactly 11 values are read, which is 22 bytes, whatever the buffer holds beyond
            // them.
            return new ImplantInfoObject(id);
        }

        /// <summary>
        /// De-serialize helios pif address
        /// </summary>
        /// <param name="offset">Index offset in byte array to start the de-serialization in</param>
        /// <param name="bytes">Byte array to de-serialize the object from</param>
        /// <returns>De-serialized device object</returns>
        private static IDeviceObject DeSerializeHeliosPifAddress(ref int offset, byte[] bytes)
        {
            // Member heliosPifAddress
            uint heliosPifAddress = ControllerUInt32.DeSerialize(ref offset, bytes, ControllerByteOrder.Little);

            return new HeliosPifAddressObject(heliosPifAddress);
        }

        /// <summary>
        /// De-serialize ghost automat state
        /// </summary>
        /// <param name="offset">Index offset in byte array to start the de-serialization in</param>
        /// <param name="bytes">Byte array to de-serialize the object from</param>
        /// <returns>De-serialized device object</returns>
        private static IDeviceObject DeSerializeGhostAutomatState(ref int offset, byte[] bytes)
        {
            // Member automatState
            AUTOMAT_STATE_T automatState = (AUTOMAT_STATE_T)ControllerByte.DeSerialize(ref offset, bytes, ControllerByteOrder.Little);

            // Member activeClasses
            byte[] activeClasses = ControllerArrayByteUnSized.DeSerialize(ref offset, bytes, 3, ControllerByteOrder.Little);

            // Member classProportions
            ushort[] classProportions = ControllerArrayUInt16UnSized.DeSerialize(ref offset, bytes, 3, ControllerByteOrder.Little);

            // Member exclusiveTrigger
            EXCL_AS_TRIGGER_ALLROUND_AUTO_T exclusiveTrigger = (EXCL_AS_TRIGGER_ALLROUND_AUTO_T)ControllerByte.DeSerialize(ref offset, bytes, ControllerByteOrder.Little);

            // The state and trigger bytes are cast to their enums without checking them, so
            // undefined values pass through unchanged. The reads follow the serializer's order:
            // state, classes, proportions, trigger.
            return new GhostAutomatStateObject(automatState, activeClasses, classProportions, exclusiveTrigger);
        }

        /// <summary>
        /// De-serialize bas spatial
        /// </summary>
        /// <param name="offset">Index offset in byte array to start the de-serialization in</param>
        /// <param name="bytes">Byte array to de-serialize the object from</param>
        /// <returns>De-serialized device object</returns>
        private static IDeviceObject DeSerializeBasSpatial(ref int offset, byte[] bytes)
        {
            // Member basSpatial
            BAS_SPATIAL_T basSpatial = (BAS_SPATIAL_T)ControllerByte.DeSerialize(ref offset, bytes, ControllerByteOrder.Little);

            // The byte is cast to the enum unchecked, so undefined values are kept as they are.
            return new BasSpatialObject(basSpatial);
        }

        /// <summary>
        /// De-serialize automat index
        /// </summary>
        /// <param name="offset">Index offset in byte array to start the de-serialization in</param>
        /// <param name="bytes">Byte array to de-serialize the object from</param>
        /// <returns>De-serialized device object</returns>
        private static IDeviceObject DeSerializeAutomatIndex(ref int offset, byte[] bytes)
        {
            // Member automatIndex
            byte automatIndex = ControllerByte.DeSerialize(ref offset, bytes, ControllerByteOrder.Little);

            return new AutomatIndexObject(automatIndex);
        }

        /// <summary>
        /// De-serialize automat state
        /// </summary>
        /// <param name="offset">Index offset in byte array to start the de-serialization in</param>
        /// <param name="bytes">Byte array to de-serialize the object from</param>
        /// <returns>De-serialized device object</returns>
        private static IDeviceObject DeSerializeAutomatState(ref int offset, byte[] bytes)
        {
            // Member automatState
            AUTOMAT_STATE_T automatState = (AUTOMAT_STATE_T)ControllerByte.DeSerialize(ref offset, bytes, ControllerByteOrder.Little);

            // Member activeClasses
            byte[] activeClasses = ControllerArrayByteUnSized.DeSerialize(ref offset, bytes, 3, ControllerByteOrder.Little);

            // Member classProportions
            ushort[] classProportions = ControllerArrayUInt16UnSized.DeSerialize(ref offset, bytes, 3, ControllerByteOrder.Little);

            // Member exclusiveTrigger
            EXCL_AS_TRIGGER_ALLROUND_AUTO_T exclusiveTrigger = (EXCL_AS_TRIGGER_ALLROUND_AUTO_T)ControllerByte.DeSerialize(ref offset, bytes, ControllerByteOrder.Little);

            // Same layout and unchecked enum casts as the ghost variant. The fixed counts of 3
            // here fix the array lengths the serializer must be given.
            return new AutomatStateObject(automatState, activeClasses, classProportions, exclusiveTrigger);
        }

        /// <summary>
        /// De-serialize end user program
        /// </summary>
        /// <param name="offset">Index offset in byte array to start the de-serialization in</param>
        /// <param name="bytes">Byte array to de-serialize the object from</param>
        /// <returns>De-serialized device object</returns>
        private static IDeviceObject DeSerializeEndUserProgram(ref int offset, byte[] bytes)
        {
            // Member endUserProgram
            byte endUserProgram = ControllerByte.DeSerialize(ref offset, bytes, ControllerByteOrder.Little);

            return new EndUserProgramObject(endUserProgram);
        }

        /// <summary>
        /// De-serialize device data logging
        /// </summary>
        /// <param name="offset">Index offset in byte array to start the de-serialization in</param>
        /// <param name="bytes">Byte array to de-serialize the object from</param>
        /// <returns>De-serialized device object</returns>
        private static IDeviceObject DeSerializeDeviceDataLogging(ref int offset, byte[] bytes)
        {
            // Member deviceDataLogging
            uint deviceDataLogging = ControllerUInt32.DeSerialize(ref offset, bytes, ControllerByteOrder.Little);

            return new DeviceDataLoggingObject(deviceDataLogging);
        }

        /// <summary>
        /// De-serialize user data logging
        /// </summary>
        /// <param name="offset">Index offset in byte array to start the de-serialization in</param>
        /// <param name="bytes">Byte array to de-serialize the object from</param>
        /// <returns>De-serialized device object</returns>
        private static IDeviceObject DeSerializeUserDataLogging(ref int offset, byte[] bytes)
        {
            // Member bootCount
            ushort bootCount = ControllerUInt16.DeSerialize(ref offset, bytes, ControllerByteOrder.Little);

            // Member loggedSecondsSinceLastReset
            uint loggedSecondsSinceLastReset = ControllerUInt32.DeSerialize(ref offset, bytes, ControllerByteOrder.Little);

            // The boot count is read before the seconds, matching the write order.
            return new UserDataLoggingObject(bootCount, loggedSecondsSinceLastReset);
        }

        /// <summary>
        /// De-serialize acclimatization data logging
        /// </summary>
        /// <param name="offset">Index offset in byte array to start the de-serialization in</param>
        /// <param name="bytes">Byte array to de-serialize the object from</param>
        /// <returns>De-serialized device object</returns>
        private static IDeviceObject DeSerializeAcclimatizationDataLogging(ref int offset, byte[] bytes)
        {
            // Member accliamtizationDataLogging
            ushort accliamtizationDataLogging = ControllerUInt16.DeSerialize(ref offset, bytes, ControllerByteOrder.Little);

            return new AcclimatizationDataLoggingObject(accliamtizationDataLogging);
        }
    }
}
