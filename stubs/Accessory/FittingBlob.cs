// Stand-in for the fitting the fitting software writes into the streamer: an RcApp blob for the
// fitted hearing aids, built and serialized with the app's own FittingSerialization library.
using System;
using System.IO;
using System.Linq;
using Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob;
using Norlebex.MobileApps.FittingSerialization.Data.DataTypes;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Factories;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;

namespace Accessory
{
    internal static class FittingBlob
    {
        public const int VolumeMinStep = -6;
        public const int VolumeMaxStep = 6;
        public const int CrosBalanceMin = 0;
        public const int CrosBalanceMax = 12;
        public const int CrosBalanceInitial = 6;

        public static readonly ZoomPosition[] ZoomRange = { ZoomPosition.Auto, ZoomPosition.Left, ZoomPosition.Right, ZoomPosition.Front, ZoomPosition.Back };

        /// <summary>Both sides fitted (binaural), or a CROS system: the right aid fitted, the left side is the CROS transmitter.</summary>
        public static IRcAppBlob Create(bool crosSystem)
        {
            var left = crosSystem ? null : CreateHearingAid(Side.Left);
            var right = CreateHearingAid(Side.Right);
            var configuration = crosSystem
                ? RcAppBlobFactory.CreateFittingConfiguration(HiAssignmentType.Cros, Side.Right)
                : RcAppBlobFactory.CreateFittingConfiguration(HiAssignmentType.Binaural);
            return RcAppBlobFactory.CreateRcAppBlob("Stand-in fitting", new Version(1, 0), new SideCollection<IHiFittingConfiguration>(left, right), configuration);
        }

        public static byte[] Serialize(IRcAppBlob blob)
        {
            using (var stream = new MemoryStream())
            {
                new RcAppBlobSerializer().Serialize(blob, stream);
                return stream.ToArray();
            }
        }

        private static IHiFittingConfiguration CreateHearingAid(Side side)
        {
            var programs = new[]
            {
                Program(ProgramType.Auto, ProgramId.Auto, true, ProgramIconId.Program_Auto),
                Program(ProgramType.SpeechInNoise, ProgramId.Manual01, false, ProgramIconId.Situation_SpeechNoise),
                Program(ProgramType.ManualDirection, ProgramId.Manual02, false, ProgramIconId.DirectionalListening_Auto,
                    RcAppBlobFactory.CreateZoomControlFeature(HiFeatureConstraints.BinaurallySynced, ZoomPosition.Auto, ZoomRange)),
                Program(ProgramType.Music, ProgramId.Manual03, false, ProgramIconId.Situation_Music),
                Program(ProgramType.CrosOmni, ProgramId.Manual04, false, ProgramIconId.Program_Manual4,
                    RcAppBlobFactory.CreateCrosMuteFeature(HiFeatureConstraints.None, true)),
            };
            var streamingPrograms = new[] { StreamingProgramAccessType.EasyIComHfp, StreamingProgramAccessType.EasyIComA2Dp, StreamingProgramAccessType.EasyIComPlug }
                .Select(type => RcAppBlobFactory.CreateStreamingProgram(type, new IHiFeature[] { Volume(), RcAppBlobFactory.CreateMuteFeature(HiFeatureConstraints.None, true) }));
            // The fitting states the balance in steps around 0; the device's balance index is that step plus 6.
            var globalFeatures = new IHiFeature[] { RcAppBlobFactory.CreateCrosBalanceFeature(HiFeatureConstraints.None, CrosBalanceMin - CrosBalanceInitial, CrosBalanceMax - CrosBalanceInitial, 0) };
            return RcAppBlobFactory.CreateHiFittingConfiguration(side, programs, streamingPrograms.ToList(), globalFeatures, "Stand-in HI", new Version(1, 0), PrivateLabel.None);
        }

        private static IProgram Program(ProgramType type, ProgramId position, bool startup, ProgramIconId icon, params IHiFeature[] extra)
        {
            var features = new IHiFeature[] { Volume(), RcAppBlobFactory.CreateMuteFeature(HiFeatureConstraints.BinaurallySynced, true) }.Concat(extra).ToList();
            return RcAppBlobFactory.CreateProgram(type, position, startup, icon, features);
        }

        private static IHiFeature Volume()
        {
            return RcAppBlobFactory.CreateOutputFeature(HiFeatureConstraints.None, VolumeMinStep, VolumeMaxStep, 0, 2);
        }
    }
}
