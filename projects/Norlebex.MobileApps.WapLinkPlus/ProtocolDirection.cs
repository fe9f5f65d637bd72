using System;

namespace Norlebex.MobileApps.WapLinkPlus
{
  /// <summary>
  /// Specifies in which direction a protocol is sent or received. 
  /// </summary>
  [Flags]
  public enum ProtocolDirection
  {
    /// <summary>
    /// No direction.
    /// </summary>
    None = 0x00,

    /// <summary>
    /// Master to Slave.
    /// </summary>
    Master = 0x01,

    /// <summary>
    /// Slave to Master.
    /// </summary>
    Slave = 0x02,

    /// <summary>
    /// Master to Slave or Slave to Master.
    /// </summary>
    // ReSharper disable once UnusedMember.Global
    MasterSlave = Master | Slave
  }
}
