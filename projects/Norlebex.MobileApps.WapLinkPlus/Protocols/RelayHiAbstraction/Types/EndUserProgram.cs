namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types
{
  /// <summary>
  /// Class indicating the possible state of the <c>EndUserProgram ObjId</c>.
  /// </summary>
  public enum EndUserProgram
  {
    /// <summary>
    /// Indicating the auto-program.
    /// </summary>
    Auto = 0,

    /// <summary>
    /// Indicating the first manual program.
    /// </summary>
    Manual1 = 1,

    /// <summary>
    /// Indicating the second manual program.
    /// </summary>
    Manual2 = 2,

    /// <summary>
    /// Indicating the third manual program.
    /// </summary>
    Manual3 = 3,

    /// <summary>
    /// Indicating the fourth manual program.
    /// </summary>
    Manual4 = 4,

    /// <summary>
    /// Indicating the fifth manual program.
    /// </summary>
    Manual5 = 5,

    /// <summary>
    /// Indicating the sixth manual program.
    /// </summary>
    Manual6 = 6,

    /// <summary>
    /// Indicating the seventh manual program.
    /// </summary>
    Manual7 = 7,

    /// <summary>
    /// Indicating the eight manual program.
    /// </summary>
    Manual8 = 8,

    /// <summary>
    /// Indicating the ninth manual program.
    /// </summary>
    Manual9 = 9,

    /// <summary>
    /// Indicating the tenth manual program.
    /// </summary>
    Manual10 = 10,

    /// <summary>
    /// Indicating the eleventh manual program.
    /// </summary>
    Manual11 = 11,

    /// <summary>
    /// Indicating the twelfth manual program.
    /// </summary>
    Manual12 = 12,

    /// <summary>
    /// Indicating the thirteenth manual program.
    /// </summary>
    Manual13 = 13,

    /// <summary>
    /// Indicating the fourteenth manual program.
    /// </summary>
    Manual14 = 14,

    /// <summary>
    /// Indicating the fifteenth manual program.
    /// </summary>
    Manual15 = 15,

    /// <summary>
    /// Indicating the sixteenth manual program.
    /// </summary>
    Manual16 = 16,

    /// <summary>
    /// Indicating the mute program.
    /// </summary>
    Mute = 17,

    /// <summary>
    /// Indicating the zoom control.
    /// </summary>
    ZoomControl = 18,

    /// <summary>
    /// Indicating the rc telephone.
    /// </summary>
    RcTelephone = 19,

    /// <summary>
    /// Indicating the scenario1.
    /// </summary>
    Scenario1 = 20,

    /// <summary>
    /// Indicating the scenario2.
    /// </summary>
    Scenario2 = 21,

    /// <summary>
    /// Indicating the scenario3.
    /// </summary>
    Scenario3 = 22,

    /// <summary>
    /// Indicating the easyFm.
    /// </summary>
    EasyFm = 32,

    /// <summary>
    /// Indicating the easyPhone.
    /// </summary>
    EasyPhone = 33,

    /// <summary>
    /// Indicating the easyIcomPlug.
    /// </summary>
    EasyIcomPlug = 34,

    /// <summary>
    /// Indicating the easyIcomFm.
    /// </summary>
    EasyIcomFm = 35,

    /// <summary>
    /// Indicating the easyIcomA2Dp.
    /// </summary>
    EasyIcomA2Dp = 36,

    /// <summary>
    /// Indicating the easyIcomHfp.
    /// </summary>
    EasyIcomHfp = 37,

    /// <summary>
    /// Indicating the easyClickNTalk.
    /// </summary>
    EasyClickNTalk = 38,

    /// <summary>
    /// Indicating the fitting program (hearing instruments only).
    /// </summary>
    Fitting = 48,

    /// <summary>
    /// Indicating that the state is unmapped, i.e. unknown.
    /// </summary>
    Unknown = 253,

    /// <summary>
    /// Indicating that no program state is accessible.
    /// </summary>
    NotAccessible = 254,

    /// <summary>
    /// Indicating that no state software is loaded.
    /// </summary>
    None = 255
  }
}
