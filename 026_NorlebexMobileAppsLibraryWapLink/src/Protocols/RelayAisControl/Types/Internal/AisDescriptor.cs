/*
 * Immutable snapshot of one source, taken from a platform Source record. The constructor copies
 * the byte id as it is and converts the type, state, capability and HFP state through the
 * AisControlExtensions conversions. Every field is readonly, so the descriptor holds the values
 * read at construction.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Norlebex.Wap.Papi.Protocols.RelayAisControl;

using static Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types.AisControlExtensions;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types.Internal
{
    internal sealed class AisDescriptor : IAisDescriptor
    {
        private readonly byte _id;
        private readonly AisType _type;
        private readonly AisState _state;
        private readonly AisCapabilities _capabilities;
        private readonly AisHandsFreeProfileState _handsFreeProfileState;

        /// <summary>
        /// An unrecognised platform value becomes the Unknown member of its Ais enumeration rather
        /// than throwing, so such a value in the Source does not stop construction.
        /// </summary>
        public AisDescriptor(Source source)
        {
            _id = source.id;
            _type = source.type.ToAisType();
            _state = source.state.ToAisState();
            _capabilities = source.capability.ToAisCapabilities();
            _handsFreeProfileState = source.hfpState.ToAisHandsFreeProfileState();
        }

        /// <summary>
        /// The suppression keeps the name Id for a property of type byte, which matches the
        /// platform's id field.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "byte", Justification = "Base platform type is byte.")]
        public byte Id
        {
            get { return _id; }
        }

        public AisType Type
        {
            get { return _type; }
        }

        public AisState State
        {
            get { return _state; }
        }

        public AisCapabilities Capabilities
        {
            get { return _capabilities; }
        }

        public AisHandsFreeProfileState HandsFreeProfileState
        {
            get { return _handsFreeProfileState; }
        }
    }
}
