/*
 * Immutable holder for an id, an AisState and a hands-free profile state, stored exactly as passed
 * in with no conversion; unlike AisDescriptor, it carries no type or capabilities.
 */
using System.Diagnostics.CodeAnalysis;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types.Internal
{
    internal sealed class AisStateDescriptor : IAisStateDescriptor
    {
        private readonly byte _id;
        private readonly AisState _state;
        private readonly AisHandsFreeProfileState _handsFreeProfileState;

        /// <summary>
        /// No values are checked here, so callers must supply Ais values that are already
        /// converted.
        /// </summary>
        public AisStateDescriptor(byte id, AisState state, AisHandsFreeProfileState handsFreeProfileState)
        {
            _id = id;
            _state = state;
            _handsFreeProfileState = handsFreeProfileState;
        }

        public byte Id
        {
            get { return _id; }
        }

        public AisState State
        {
            get { return _state; }
        }

        public AisHandsFreeProfileState HandsFreeProfileState
        {
            get { return _handsFreeProfileState; }
        }
    }
}
