namespace Norlebex.MobileApps.UserInterface.Localization
{
    /// <summary>
    /// Holds all the basic words
    /// </summary>
    public enum BasicWord
    {
        /// <summary>
        ///  The word 'Cancel'.
        /// </summary>
        Cancel,

        /// <summary>
        ///  The word 'Continue'.
        /// </summary>
        Continue,

        /// <summary>
        ///  The word 'Left'.
        /// </summary>
        Left,

        /// <summary>
        ///  The word 'No'.
        /// </summary>
        No,

        /// <summary>
        ///  The word 'Ok'.
        /// </summary>
        Ok,

        /// <summary>
        ///  The word 'Retry'.
        /// </summary>
        Retry,

        /// <summary>
        ///  The word 'Right'.
        /// </summary>
        Right,

        /// <summary>
        ///  The word 'Yes'.
        /// </summary>
        Yes,

        /// <summary>
        ///  The word 'Back'.
        /// </summary>
        Back,

        /// <summary>
        ///  The word 'Done'.
        /// </summary>
        Done,

        /// <summary>
        ///  The word 'Close'.
        /// </summary>
        Close,

        /// <summary>
        ///  The word 'Begin'.
        /// </summary>
        Begin,

        /// <summary>
        ///  The word 'Next'.
        /// </summary>
        Next,

        /// <summary>
        /// The word 'Connect'.
        /// </summary>
        Connect,

        /// <summary>
        /// The word 'Both'.
        /// </summary>
        Both
    }
}
