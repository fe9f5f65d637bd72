using System.Collections.Generic;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow.IntroductionStages
{
    /// <summary>
    /// Creates the pages of one streamer's pairing instructions, in order.
    /// </summary>
    public interface IInstructionStageFactory
    {
        IList<IInstructionStage> CreateStages();
    }
}
