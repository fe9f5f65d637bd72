namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types
{
    /// <summary>
    /// Representation of the program id's that are available to the end user.
    /// Note: Dependening on a commercial product, some program ids
    /// might be unused.
    /// </summary>
    public enum EndUserProgramId
    {
        /// <summary>
        /// Null: Represents an invalid program id.
        /// </summary>
        Null = 0, 

        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown, 

        /// <summary>
        /// Dynamic Auto Influence (4 years+ commercial fittings).
        /// </summary>
        Auto, 

        /// <summary>
        /// Home Program (3 years commercial fittings).
        /// </summary>
        Home, 

        /// <summary>
        /// Manual Program 1.
        /// </summary>
        Manual01, 

        /// <summary>
        /// Manual Program 2.
        /// </summary>
        Manual02, 

        /// <summary>
        /// Manual Program 3.
        /// </summary>
        Manual03, 

        /// <summary>
        /// Manual Program 4.
        /// </summary>
        Manual04, 

        /// <summary>
        /// Manual Program 5.
        /// </summary>
        Manual05, 

        /// <summary>
        /// Manual Program 6.
        /// </summary>
        Manual06, 

        /// <summary>
        /// Manual Program 7.
        /// </summary>
        Manual07, 

        /// <summary>
        /// Manual Program 8.
        /// </summary>
        Manual08, 

        /// <summary>
        /// Manual Program 9.
        /// </summary>
        Manual09, 

        /// <summary>
        /// Manual Program 10.
        /// </summary>
        Manual10, 

        /// <summary>
        /// Manual Program 11.
        /// </summary>
        Manual11, 

        /// <summary>
        /// Manual Program 12.
        /// </summary>
        Manual12, 

        /// <summary>
        /// Manual Program 13.
        /// </summary>
        Manual13, 

        /// <summary>
        /// Manual Program 14.
        /// </summary>
        Manual14, 

        /// <summary>
        /// Manual Program 15.
        /// </summary>
        Manual15, 

        /// <summary>
        /// Manual Program 16.
        /// </summary>
        Manual16, 

        /// <summary>
        /// Mute Mode.
        /// </summary>
        Mute
    }
}
