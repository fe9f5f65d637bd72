/*
 * Builds a two-sided fitting blob with RcAppBlobFactory, serializes it into memory and checks the
 * result through the serializer's other entry points. The byte array is read through fresh streams
 * to get the header version, the compatibility status and a deserialized copy, which two equality
 * comparers must match with the original. A last test overwrites the leading bytes and expects
 * validation, deserialization and version lookup all to refuse the data. Hi gives each side the
 * same two programs, one carrying an output feature and one a zoom control, plus one streaming
 * program.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob;
using Norlebex.MobileApps.FittingSerialization.Data.DataTypes;
using Norlebex.MobileApps.FittingSerialization.Data.DataTypes.EqualityComparers;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Exceptions;
using Norlebex.MobileApps.FittingSerialization.Data.Factories;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;
using Xunit;

namespace Norlebex.MobileApps.Tests.Fitting
{
    public class RcAppBlobSerializerTests
    {
        private static IHiFittingConfiguration Hi(Side side)
        {
            // The two programs differ in type, id, name, visibility flag, icon and feature kind,
            // so the round trip compares more than one shape of program.
            var programs = new[]
            {
                RcAppBlobFactory.CreateProgram(ProgramType.Auto, 1, ProgramId.Auto, "", true, ProgramIconId.Program_Auto,
                    new IHiFeature[] { RcAppBlobFactory.CreateOutputFeature(HiFeatureConstraints.BinaurallySynced, -8, 8, 0, 1) }),
                RcAppBlobFactory.CreateProgram(ProgramType.SpeechInNoise, 2, ProgramId.Manual01, "Restaurant", false, ProgramIconId.Situation_SpeechNoise,
                    new IHiFeature[] { RcAppBlobFactory.CreateZoomControlFeature(HiFeatureConstraints.None, ZoomPosition.Front, new[] { ZoomPosition.Auto, ZoomPosition.Front }) }),
            };
            var streaming = new[] { RcAppBlobFactory.CreateStreamingProgram(StreamingProgramAccessType.EasyPhone, new IHiFeature[0]) };
            // "HI-" + side yields distinct names such as "HI-Left" and "HI-Right", so swapped
            // sides would not compare equal.
            return RcAppBlobFactory.CreateHiFittingConfiguration(side, programs, streaming, new IHiFeature[0], "HI-" + side, new Version(3, 2, 1), PrivateLabel.None);
        }

        /// <summary>
        /// The blob comes back through the out parameter, so tests can compare what is deserialized
        /// with the object that produced the bytes.
        /// </summary>
        private static byte[] Serialize(IRcAppBlobSerializer serializer, out IRcAppBlob blob)
        {
            blob = RcAppBlobFactory.CreateRcAppBlob("FitSoft", new Version(5, 4, 0, 12),
                new SideCollection<IHiFittingConfiguration>(Hi(Side.Left), Hi(Side.Right)),
                RcAppBlobFactory.CreateFittingConfiguration(HiAssignmentType.Binaural, Side.Right));
            // ToArray returns the whole written content whatever the stream's position, and each
            // later check wraps it in its own new stream that starts at position zero.
            var stream = new MemoryStream();
            serializer.Serialize(blob, stream);
            return stream.ToArray();
        }

        [Fact]
        public void ABlobGoesThroughTheSerializerAndBackBehindItsVersionHeader()
        {
            IRcAppBlobSerializer serializer = new RcAppBlobSerializer();
            var bytes = Serialize(serializer, out var blob);

            // The version read from the front of the bytes must equal the version carried by the
            // blob object.
            Assert.Equal(blob.RcAppBlobVersion, serializer.GetFittingSerializationVersion(new MemoryStream(bytes)));
            Assert.Equal(ApplicationVersionCompatibilityStatus.Compatible,
                serializer.GetApplicationVersionCompatibility(ApplicationIdentifier.RemoteApp, new MemoryStream(bytes)).Status);
            var back = serializer.Deserialize(new MemoryStream(bytes));
            Assert.True(new RcAppBlobEqualityComparer().Equals(blob, back));
            // ElementAt(1) is the "Restaurant" program, the second built in Hi; its single zoom
            // feature must come back as Front, not Auto, the first entry of its allowed list.
            var zoom = back.HiFittingConfigurations[Side.Left].Programs.ElementAt(1).HiFeatures.OfType<IZoomControlFeature>().Single();
            Assert.Equal(ZoomPosition.Front, zoom.Value);
        }

        [Fact]
        public void ADeserializedBlobIsFoundInAHashSetOfTheOriginal()
        {
            IRcAppBlobSerializer serializer = new RcAppBlobSerializer();
            var bytes = Serialize(serializer, out var blob);
            var back = serializer.Deserialize(new MemoryStream(bytes));

            // HashSet lookup goes through the comparer's GetHashCode before Equals, so this also
            // checks that equal blobs hash alike under both the strict comparer and the
            // timestamp-agnostic one.
            Assert.True(new HashSet<IRcAppBlob>(new[] { blob }, new RcAppBlobEqualityComparer()).Contains(back));
            Assert.True(new HashSet<IRcAppBlob>(new[] { blob }, new RcAppBlobTimestampAgnosticEqualityComparer()).Contains(back));
        }

        [Fact]
        public void AnIncompatibleFormatVersionIsRefused()
        {
            IRcAppBlobSerializer serializer = new RcAppBlobSerializer();
            var bytes = Serialize(serializer, out _);
            // BitConverter.GetBytes(9) gives the four bytes of the int 9 in machine byte order (09
            // 00 00 00 on little-endian hardware), copied over the first four bytes, where the
            // test expects the format version to sit.
            BitConverter.GetBytes(9).CopyTo(bytes, 0);

            // The same altered bytes are refused three ways: validation returns false,
            // deserialization throws, and the version lookup throws.
            Assert.False(serializer.ValidateIfDeserializationIsPossible(new MemoryStream(bytes)));
            Assert.Throws<DeserializationException>(() => serializer.Deserialize(new MemoryStream(bytes)));
            Assert.Throws<VersionNotFoundException>(() => serializer.GetFittingSerializationVersion(new MemoryStream(bytes)));
        }
    }
}
