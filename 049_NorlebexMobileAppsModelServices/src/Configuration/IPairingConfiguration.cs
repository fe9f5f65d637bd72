/*
 * Exposes one pairing setting, a time limit for discovering accessories, as a read-only property
 * that implementers supply.
 */
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.ValueRanges;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.ModelServices.Configuration;
using System;

namespace Norlebex.MobileApps.ModelServices.Configuration
{
    public interface IPairingConfiguration
    {
        TimeSpan AccessoryDiscoveryTimeout { get; }
    }
}
