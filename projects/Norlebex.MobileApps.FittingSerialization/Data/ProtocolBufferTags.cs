/*
 * Central table of the protobuf field numbers used by the serialized types, grouped by message.
 * These numbers are written into stored blobs, so changing or reusing one makes existing data
 * decode into the wrong fields. Numbers only need to be unique within one message, so most groups
 * restart at 1. The feature family instead shares one running sequence.
 */
namespace Norlebex.MobileApps.FittingSerialization.Data
{
    internal static class ProtocolBufferTags
    {
         /// <summary>
         /// Field 1 of each message is the ProtoInclude link to its concrete class, matching the
         /// interfaces' ProtoInclude(1, ...) attributes, so data fields start at 2.
         /// </summary>
         internal const int RcAppBlobConcreteType = 1;
         internal const int RcAppBlobFittingSoftwareName = 2;
         internal const int RcAppBlobFittingSoftwareVersion = 3;
         internal const int RcAppBlobTimestamp = 4;
         internal const int RcAppBlobRcAppBlobVersion = 5;
         /// <summary>
         /// Left and right device configurations have separate tags, so each side of the
         /// SideCollection is written under its own field.
         /// </summary>
         internal const int RcAppBlobHiFittingConfigurationLeft = 6;
         internal const int RcAppBlobHiFittingConfigurationRight = 7;
         internal const int RcAppBlobFittingConfiguration = 8;
         internal const int RcAppBlobApplicationCompatibilityInfo = 9;

         internal const int ApplicationCompatibilityInfoConcreteType = 1;
         internal const int DubaiCompatibilityVersion = 2;
         internal const int FuzionCompatibilityVersion = 3;
         internal const int CooperCompatibilityVersion = 4;

         internal const int ProgramConcreteType = 1;
         internal const int ProgramProgramType = 2;
         internal const int ProgramTogglePosition = 3;
         internal const int ProgramTranslatedCustomName = 4;
         internal const int ProgramIsStartupProgram = 5;
         internal const int ProgramIconId = 6;
         internal const int ProgramHiFeatures = 7;
         /// <summary>
         /// The instance identifier takes 8, after HiFeatures at 7, so tags do not follow property
         /// order; only the number identifies a field on the wire.
         /// </summary>
         internal const int ProgramProgramInstanceIdentifier = 8;

         internal const int StreamingProgramConcreteType = 1;
         internal const int StreamingProgramStreamingProgramAccessType = 2;
         internal const int StreamingProgramHiFeatures = 3;

         internal const int HiFittingConfigurationConcreteType = 1;
         internal const int HiFittingConfigurationPrograms = 2;
         internal const int HiFittingConfigurationStreamingPrograms = 3;
         internal const int HiFittingConfigurationGlobalFeatures = 4;
         internal const int HiFittingConfigurationSide = 5;
         internal const int HiFittingConfigurationHiType = 6;
         internal const int HiFittingConfigurationHiVersion = 7;
         internal const int HiFittingConfigurationPrivateLabel = 8;

         internal const int FittingConfigurationConcreteType = 1;
         internal const int FittingConfigurationHiAssignmentType = 2;
         internal const int FittingConfigurationMasterSide = 3;

         /// <summary>
         /// Feature tags run in one sequence from 1 to 18 across the base feature and its variants,
         /// so no two feature types share a number.
         /// </summary>
         internal const int HiFeatureConcreteType = 1;
         internal const int HiFeatureHiFeatureConstraints = 2;

         /// <summary>
         /// The enum feature has a concrete-type tag only for its ZoomPosition form; its Value and
         /// Range take 4 and 5.
         /// </summary>
         internal const int HiEnumFeatureZoomPositionConcreteType = 3;
         internal const int HiEnumFeatureValue = 4;
         internal const int HiEnumFeatureRange = 5;

         internal const int HiStepFeatureConcreteType = 6;
         internal const int HiStepFeatureMinStep = 7;
         internal const int HiStepFeatureMaxStep = 8;
         internal const int HiStepFeatureInitialStep = 9;
         internal const int HiStepFeatureStepSize = 10;

         /// <summary>
         /// Output, smart-focus and zoom-control features get concrete-type tags but no data tags
         /// of their own.
         /// </summary>
         internal const int OutputFeatureConcreteType = 11;

         internal const int SmartFocusFeatureConcreteType = 12;

         internal const int ZoomControlFeatureConcreteType = 13;

         internal const int MuteFeatureConcreteType = 14;
         internal const int MuteFeatureCanMicBeMuted = 15;

         internal const int CrosMuteFeatureConcreteType = 16;
         internal const int CrosMuteFeatureCanMicBeMuted = 17;

         /// <summary>
         /// Cros balance also has only a concrete-type tag, ending the feature sequence at 18.
         /// </summary>
         internal const int CrosBalanceFeatureConcreteType = 18;

         /// <summary>
         /// The wrapper and the version components restart at 1 because they belong to their own
         /// messages.
         /// </summary>
         internal const int ProtocolBufferSerializationWrapper = 1;

         /// <summary>
         /// A version is stored as four numbered components, Major through Revision, at tags 1 to
         /// 4.
         /// </summary>
         internal const int SerializableVersionMajorComponent = 1;
         internal const int SerializableVersionMinorComponent = 2;
         internal const int SerializableVersionBuildComponent = 3;
         internal const int SerializableVersionRevisionComponent = 4;
    }
}
