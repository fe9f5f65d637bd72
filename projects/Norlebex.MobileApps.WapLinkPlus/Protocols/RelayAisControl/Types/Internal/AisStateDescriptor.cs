/*
 * Immutable record of one AIS source's id, state and hands-free profile state, stored exactly as
 * passed with no conversion or checks; unlike AisDescriptor it takes app-side enum values directly
 * and has no type or capabilities.
 */
namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl.Types.Internal
{
    internal sealed class AisStateDescriptor : IAisStateDescriptor
    {
        private readonly byte _id;
        private readonly AisState _state;
        private readonly AisHandsFreeProfileState _handsFreeProfileState;

        public AisStateDescriptor(byte id, AisState state, AisHandsFreeProfileState handsFreeProfileState)
        {
            _id = id;
            _state = state;
            _handsFreeProfileState = handsFreeProfileState;
        }

        public byte Id {  get { return _id; } }
        public AisState State {  get { return _state; } }
        public AisHandsFreeProfileState HandsFreeProfileState {  get { return _handsFreeProfileState; } }
    }
}
