/*
 * Turns a set of object ids into batched requests to the accessory and parses each reply into
 * typed device objects. GetObjectsAsync first splits all ids into batches with
 * CreateRequestQueries, then sends the batches one after another through the single protocol
 * object. TryParseResponse walks each reply object by object, and ToDeviceObject with its enum
 * converters maps every serializer object to the matching Types class, keeping its raw bytes. Each
 * batch yields one timestamped group, in request order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types;
using Serialization = Norlebex.MobileApps.HardwareAbstraction.Serialization;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction
{
   internal sealed class RelayHiAbstractionMasterWrapper : IRelayHiAbstractionMasterWrapper
   {
      /// <summary>
      /// Cap on the summed expected reply bytes of one batch. A batch is closed before any id that
      /// would push its total past this, so totals stay at or below 133 unless a single object is
      /// longer.
      /// </summary>
      private const int FragmentLengthLimit = 133;

      /// <summary>
      /// The only state; every batch goes through this one object, one call at a time, since each
      /// call is awaited before the next.
      /// </summary>
      private readonly IRelayHiAbstractionMaster _protocol;

      public RelayHiAbstractionMasterWrapper(IRelayHiAbstractionMaster protocol)
      {
         _protocol = Guard.ArgumentNotNull(protocol, nameof(protocol));
      }

      public async Task<IEnumerable<IDeviceObjectGroup>> GetObjectsAsync(HiActionSide hiActionSide, IEnumerable<ObjectId> objectIds)
      {
         var deviceObjectGroups = new List<IDeviceObjectGroup>();

         try
         {
            // Batching finishes before anything is sent, so an undefined id fails the whole call
            // with no request made. Its WapLinkPlusException is not among the caught types and
            // passes through unchanged. An empty id list gives no batches and an empty result.
            var requestQueries = CreateRequestQueries(objectIds);
            foreach (var requestQuery in requestQueries)
            {
               // Taken before the await, so each group carries the local time its request went
               // out, not when the reply arrived.
               var transmissionTime = DateTime.Now;
               var serializedData = 
                  await _protocol.GetObjectsAsync(hiActionSide, requestQuery.ToArray());

               // An empty reply counts as a failure; the InvalidDataException is caught below and
               // rethrown as WapLinkPlusException.
               if (serializedData.Elements.Length == 0)
               {
                  throw new InvalidDataException("Invalid response.");
               }

               deviceObjectGroups.Add(
                  new DeviceObjectGroup(transmissionTime, TryParseResponse(serializedData))
               );
            }
         }
         catch (KeyNotFoundException)
         {
            // These three exception types, from the protocol call or from parsing, become
            // WapLinkPlusException. Others, such as ToDeviceObject's ArgumentException, propagate
            // unchanged, and any groups already built are dropped.
            throw new WapLinkPlusException("ObjectId not found.");
         }
         catch (InvalidDataException)
         {
            throw new WapLinkPlusException("Invalid data.");
         }
         catch (IndexOutOfRangeException)
         {
            throw new WapLinkPlusException("Invalid data.");
         }

         return deviceObjectGroups;
      }

      /// <summary>
      /// Running state is the finished batches, the open batch and the open batch's summed reply
      /// length. CalculateFragmentResponseLength may replace the open batch through its ref
      /// parameter. The last batch is kept only if it holds ids.
      /// </summary>
      private IEnumerable<IList<ushort>> CreateRequestQueries(IEnumerable<ObjectId> objectIds)
      {
         var requestFragments = new List<IList<ushort>>();
         IList<ushort> requestFragment = new List<ushort>();

         var requestFragmentLength = 0;
         foreach (var objectId in objectIds)
         {
            requestFragmentLength = 
               CalculateFragmentResponseLength(objectId, requestFragmentLength, requestFragments, ref requestFragment);
         }

         if (requestFragment.Count > 0)
         {
            requestFragments.Add(requestFragment);
         }

         return requestFragments;
      }

      /// <summary>
      /// Decides per id whether to extend the open batch or start a new one, and returns the new
      /// running length. With expected lengths 60, 60 and 20: 0+60 and 60+60=120 fit within 133, so
      /// the first two share a batch. 120+20=140 exceeds it, so the third opens a batch whose
      /// length restarts at 20.
      /// </summary>
      private int CalculateFragmentResponseLength(
         ObjectId objectId, int requestFragmentLength, List<IList<ushort>> requestFragments, ref IList<ushort> requestFragment)
      {
         var currentDataLength = GetDeviceObjectLength(objectId);
         // A batch that already holds 16 ids is closed even when its byte total still has room.
         // The new batch starts with the current id, so its length starts at that id's length, not
         // zero.
         if (DoesRequestLengthExceedLimit(requestFragment) || 
            DoesResponseLengthExceedLimit(requestFragmentLength, currentDataLength))
         {
            requestFragmentLength = CreateNewFragment(objectId, requestFragments, ref requestFragment, currentDataLength);
         }
         else
         {
            requestFragmentLength = AppendToFragment(objectId, requestFragmentLength, requestFragment, currentDataLength);
         }

         return requestFragmentLength;
      }

      private bool DoesRequestLengthExceedLimit(IList<ushort> requestFragment)
      {
         // Equality is enough because appends stop at 16: a batch holding 16 ids always sends the
         // next id to a new batch.
         return requestFragment.Count == 16;
      }

      private static int CreateNewFragment(
         ObjectId objectId,
         List<IList<ushort>> requestFragments,
         ref IList<ushort> requestFragment,
         int responseLength)
      {
         // On the first id the current batch is still empty, so it is only stored when it holds
         // ids. An object longer than 133 bytes always ends up in a batch by itself.
         if (requestFragment.Count > 0)
         {
            requestFragments.Add(requestFragment);
         }
         // A new list is assigned instead of clearing the old one, because requestFragments
         // already holds the old list and it must keep its ids.
         requestFragment = new List<ushort>() { (ushort)objectId };
         return responseLength;
      }

      private static int AppendToFragment(ObjectId objectId, int requestFragmentLength, IList<ushort> requestFragment, int responseLength)
      {
         requestFragment.Add((ushort)objectId);
         requestFragmentLength += responseLength;
         return requestFragmentLength;
      }

      private static bool DoesResponseLengthExceedLimit(int requestFragmentLength, int currentDataLength)
      {
         // The test is strictly greater, so a batch may reach exactly 133; for example, 100 + 33
         // still appends.
         return requestFragmentLength + currentDataLength > FragmentLengthLimit;
      }

      /// <summary>
      /// Walks the reply from offset zero. DeSerialize moves receivedBytes past one object, and the
      /// bytes between the old and new offsets are copied into that object's own raw array. In a
      /// 10-byte reply whose first object spans 4 bytes, bytes 0 to 3 are copied and the next
      /// object starts at 4. Nothing is caught here.
      /// </summary>
      private IEnumerable<IDeviceObject> TryParseResponse(HiSerializedData hiSerializedData)
      {
         var rawBytes = hiSerializedData.Elements;
         var result = new List<IDeviceObject>();

         var receivedBytes = 0;
         while (receivedBytes < rawBytes.Length)
         {
            var index = receivedBytes;
            var deviceObject = Serialization.DeviceObjectSerializer.DeSerialize(ref receivedBytes, rawBytes);
            var deviceObjectLength = receivedBytes - index;
            var dataOfFragment = new byte[deviceObjectLength];
            Array.Copy(rawBytes, index, dataOfFragment, 0, deviceObjectLength);

            result.Add(ToDeviceObject(deviceObject, dataOfFragment));
         }

         return result;
      }

      private int GetDeviceObjectLength(ObjectId objectId)
      {
         // The cast keeps the numeric value, so an id maps to whichever serializer member has the
         // same number. Ids with no defined member are rejected before their length is asked for.
         var deviceObjectId = (Serialization.DeviceObjectId)objectId;
         if (!Enum.IsDefined(typeof(Serialization.DeviceObjectId), deviceObjectId))
         {
            // Thrown directly rather than as KeyNotFoundException, so it passes the catch clauses
            // in GetObjectsAsync unchanged.
            throw new WapLinkPlusException("ObjectId not found.");
         }

         return Serialization.DeviceObjectSerializer.GetSerializedLength(deviceObjectId);
      }

      private IDeviceObject ToDeviceObject(Serialization.IDeviceObject deviceObject, byte[] rawBytes)
      {
         // Tests the object against five known serializer types in turn and hands it, with its raw
         // bytes, to the matching converter.
         var automatIndexObject = deviceObject as Serialization.AutomatIndexObject;
         if (automatIndexObject != null)
         {
            return ToAutomatIndexObject(automatIndexObject, rawBytes);
         }

         var automatStateObject = deviceObject as Serialization.AutomatStateObject;
         if (automatStateObject != null)
         {
            return ToAutomatStateObject(automatStateObject, rawBytes);
         }

         var basSpatialObject = deviceObject as Serialization.BasSpatialObject;
         if (basSpatialObject != null)
         {
            return ToBasSpatialObject(basSpatialObject, rawBytes);
         }

         var ghostAutomatStateObject = deviceObject as Serialization.GhostAutomatStateObject;
         if (ghostAutomatStateObject != null)
         {
            return ToGhostAutomatStateObject(ghostAutomatStateObject, rawBytes);
         }

         var endUserProgramObject = deviceObject as Serialization.EndUserProgramObject;
         if (endUserProgramObject != null)
         {
            return ToEndUserProgramObject(endUserProgramObject, rawBytes);
         }

         throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Unrecognized device object: {0}", deviceObject));
      }

      private IDeviceObject ToAutomatIndexObject(Serialization.AutomatIndexObject automatIndexObject, byte[] rawBytes)
      {
         return new Types.AutomatIndexObject(automatIndexObject.AutomatIndex, rawBytes);
      }

      private IDeviceObject ToBasSpatialObject(Serialization.BasSpatialObject basSpatialObject, byte[] rawBytes)
      {
         return new Types.BasSpatialObject(ToBasSpatial(basSpatialObject.BasSpatial), rawBytes);
      }

      private BasSpatial ToBasSpatial(Serialization.BAS_SPATIAL_T basSpatial)
      {
         // The serializer's unknown value becomes Invalid, which is kept apart from Unknown; the
         // switch returns Unknown for any value it has no case for.
         if (basSpatial == Serialization.BAS_SPATIAL_T.BAS_SPATIAL_UNKNOWN)
         {
            return BasSpatial.Invalid;
         }

         switch (basSpatial)
         {
            case Serialization.BAS_SPATIAL_T.BAS_SPATIAL_FRONT:
               return BasSpatial.Front;
            case Serialization.BAS_SPATIAL_T.BAS_SPATIAL_RIGHT:
               return BasSpatial.Right;
            case Serialization.BAS_SPATIAL_T.BAS_SPATIAL_LEFT:
               return BasSpatial.Left;
            case Serialization.BAS_SPATIAL_T.BAS_SPATIAL_BACK:
               return BasSpatial.Back;
            case Serialization.BAS_SPATIAL_T.BAS_SPATIAL_NO_TARGET:
               return BasSpatial.NoTarget;
            case Serialization.BAS_SPATIAL_T.BAS_SPATIAL_DISENGAGED:
               return BasSpatial.Disengaged;
            default:
               return BasSpatial.Unknown;
         }
      }

      private AutomatStateObject ToAutomatStateObject(Serialization.AutomatStateObject automatStateObject, byte[] rawBytes)
      {
         var automatState = ToAutomatState(automatStateObject.AutomatState);
         var exclusiveTrigger = ToExcluseTrigger(automatStateObject.ExclusiveTrigger);

         return new Types.AutomatStateObject(
            automatState,
            automatStateObject.ActiveClasses, 
            automatStateObject.ClassProportions, 
            exclusiveTrigger,
            rawBytes);
      }

      private IDeviceObject ToGhostAutomatStateObject(Serialization.GhostAutomatStateObject ghostAutomatStateObject, byte[] rawBytes)
      {
         var automatState = ToAutomatState(ghostAutomatStateObject.AutomatState);
         var exclusiveTrigger = ToExcluseTrigger(ghostAutomatStateObject.ExclusiveTrigger);

         return new Types.GhostAutomatStateObject(
            automatState,
            ghostAutomatStateObject.ActiveClasses,
            ghostAutomatStateObject.ClassProportions,
            exclusiveTrigger,
            rawBytes);
      }

      private ExclusiveTrigger ToExcluseTrigger(Serialization.EXCL_AS_TRIGGER_ALLROUND_AUTO_T exclusiveTrigger)
      {
         // Any value without a case maps to Unknown instead of throwing.
         switch (exclusiveTrigger)
         {
            case Serialization.EXCL_AS_TRIGGER_ALLROUND_AUTO_T.EXCL_AS_MUSIC:
               return ExclusiveTrigger.Music;
            case Serialization.EXCL_AS_TRIGGER_ALLROUND_AUTO_T.EXCL_AS_CAR:
               return ExclusiveTrigger.Car;
            case Serialization.EXCL_AS_TRIGGER_ALLROUND_AUTO_T.EXCL_AS_ASZ:
               return ExclusiveTrigger.Asz;
            case Serialization.EXCL_AS_TRIGGER_ALLROUND_AUTO_T.EXCL_AS_NO_TRIGGER:
               return ExclusiveTrigger.NumberOfTriggers;
            case Serialization.EXCL_AS_TRIGGER_ALLROUND_AUTO_T.EXCL_AS_NO_TRIGGER_ANNIHILATED:
               return ExclusiveTrigger.NoTrigger;
            default:
               return ExclusiveTrigger.Unknown;
         }
      }

      private AutomatState ToAutomatState(Serialization.AUTOMAT_STATE_T automatState)
      {
         if (automatState == Serialization.AUTOMAT_STATE_T.MIXED_FRACTION_UNKNOWN)
         {
            return AutomatState.Invalid;
         }

         switch (automatState)
         {
            case Serialization.AUTOMAT_STATE_T.MIXED_FRACTION_ACTIVE:
               return AutomatState.MixedFraction;
            case Serialization.AUTOMAT_STATE_T.EXCLUSIVE_AS_ACTIVE:
               return AutomatState.ExclusiveAs;
            case Serialization.AUTOMAT_STATE_T.NO_EXCLUSIVE_AS_ACTIVE:
               return AutomatState.NoAutomatLoaded;
            default:
               return AutomatState.Unknown;
         }
      }

      private IDeviceObject ToEndUserProgramObject(Serialization.EndUserProgramObject endUserProgramObject, byte[] rawBytes)
      {
         return new Types.EndUserProgramObject(ToEndUserProgram(endUserProgramObject.EndUserProgram), rawBytes);
      }

      private EndUserProgram ToEndUserProgram(byte endUserProgram)
      {
         // A byte that matches a defined EndUserProgram member is cast across; any other byte
         // becomes Unknown.
         if (Enum.IsDefined(typeof(EndUserProgram), (int)endUserProgram))
         {
            return (EndUserProgram)endUserProgram;
         }

         return EndUserProgram.Unknown;
      }
   }
}
