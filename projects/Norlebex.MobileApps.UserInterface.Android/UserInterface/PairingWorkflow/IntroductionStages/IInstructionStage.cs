namespace Norlebex.MobileApps.UserInterface.PairingWorkflow.IntroductionStages
{
    /// <summary>
    /// One page of a streamer's pairing instructions: its step, texts and images (drawable ids).
    /// </summary>
    public interface IInstructionStage
    {
        int StepNumber { get; set; }

        int StepNumberImage { get; }

        string Title { get; }

        string Description { get; }

        int InstructionImage { get; }
    }
}
