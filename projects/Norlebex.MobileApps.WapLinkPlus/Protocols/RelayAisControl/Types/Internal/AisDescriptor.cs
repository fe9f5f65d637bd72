/*
 * Immutable snapshot of one AIS source, built from a protocol Source. The constructor copies the
 * id unchanged and runs each enum field through the AisControlExtensions conversions once.
 * Protocol values the app does not know are therefore stored as the matching Unknown, and the
 * getters only return the stored fields.
 */
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl.Types;
using Source = Norlebex.Wap.Papi.Protocols.RelayAisControl.Source;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl.Types.Internal
{
    internal sealed class AisDescriptor : IAisDescriptor
    {
        private readonly byte _id;
        private readonly AisType _type;
        private readonly AisState _state;
        private readonly AisCapabilities _capabilities;
        private readonly AisHandsFreeProfileState _handsFreeProfileState;

        /// <summary>
        /// Each field of the source is read once here; later changes to the passed source are not
        /// seen by this object.
        /// </summary>
        public AisDescriptor(Source source)
        {
            _id = source.id;
            _type = source.type.ToAisType();
            _state = source.state.ToAisState();
            _capabilities = source.capability.ToAisCapabilities();
            _handsFreeProfileState = source.hfpState.ToAisHandsFreeProfileState();
        }

        public byte Id {  get { return _id; } }
        public AisType Type {  get { return _type; } }
        public AisState State {  get { return _state; } }
        public AisCapabilities Capabilities {  get { return _capabilities; } }
        public AisHandsFreeProfileState HandsFreeProfileState {  get { return _handsFreeProfileState; } }
    }
}
