/*
 * Immutable value pairing the side an action applies to with an end-user program id. The
 * constructor passes both arguments through Guard.ArgumentIsDefined and stores what it returns,
 * and the two read-only properties hand those stored values back.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Types
{
    internal sealed class ProgramChangeDescriptor : IProgramChangeDescriptor
    {
        private readonly HiActionSide _actionSide;
        private readonly EndUserProgramId _endUserProgramId;

        public ProgramChangeDescriptor(HiActionSide actionSide, EndUserProgramId endUserProgramId)
        {
            _actionSide = Guard.ArgumentIsDefined(actionSide, "actionSide");
            _endUserProgramId = Guard.ArgumentIsDefined(endUserProgramId, "endUserProgramId");
        }

        public HiActionSide ActionSide
        {
            get { return _actionSide; }
        }

        public EndUserProgramId ProgramToggleId
        {
            get { return _endUserProgramId; }
        }
    }
}
