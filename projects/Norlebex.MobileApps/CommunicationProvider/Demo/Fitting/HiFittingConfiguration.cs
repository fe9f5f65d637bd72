/*
 * Holds one hearing instrument's fitted configuration behind read-only properties: toggle and
 * streaming programs, global features, side, instrument type, version and private label. The
 * constructor validates all arguments. It then wraps each program description in a
 * FittedToggleProgram or FittedStreamingProgram and materializes the wrappers into lists, so the
 * description sequences are enumerated exactly once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Demo.Fitting.Programs;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Fitting
{
  public sealed class HiFittingConfiguration : IHiFittingConfiguration
  {
    private readonly List<FittedToggleProgram> _togglePrograms;
    private readonly List<FittedStreamingProgram> _streamingPrograms;
    private readonly IEnumerable<IHiFeature> _globalFeatures;
    private readonly Side _side;
    private readonly string _hiType;
    private readonly Version _hiVersion;
    private readonly PrivateLabel _privateLabel;

    public HiFittingConfiguration(IEnumerable<IToggleProgramDescription> toggleProgramDescriptions,
                                  IEnumerable<IStreamingProgramDescription> streamingProgramDescriptions,
                                  IEnumerable<IHiFeature> globalHiFeatures, Side side,
                                  string hiType,
                                  Version hiVersion,
                                  PrivateLabel privateLabel)
    {
      // The description sequences are only checked here; they are consumed below when the wrappers
      // are built.
      toggleProgramDescriptions.ArgumentNotNull("togglePrograms");
      streamingProgramDescriptions.ArgumentNotNull("streamingPrograms");

      // Kept as the given reference without copying, so a lazy sequence is evaluated again each
      // time GlobalFeatures is enumerated.
      _globalFeatures = globalHiFeatures.ArgumentNotNull("globalHiFeatures");
      _side = side.ArgumentIsDefined("side");
      _hiType = hiType.ArgumentNotNull("hiType");
      _hiVersion = hiVersion.ArgumentNotNull("hiVersion");
      _privateLabel = privateLabel.ArgumentIsDefined("privateLabel");

      // ToList builds every wrapper now, so each wrapper's null check on its description runs
      // inside this constructor. For example, two toggle descriptions give a two-element list.
      _togglePrograms = toggleProgramDescriptions.Select(t => new FittedToggleProgram(t)).ToList();
      _streamingPrograms = streamingProgramDescriptions.Select(s => new FittedStreamingProgram(s)).ToList();
    }

    public IEnumerable<IFittedToggleProgram> TogglePrograms
    {
      // Returns the stored list itself, typed as a sequence of the interface.
      get { return _togglePrograms; }
    }

    public IEnumerable<IFittedStreamingProgram> StreamingPrograms
    {
      get { return _streamingPrograms; }
    }

    public IEnumerable<IHiFeature> GlobalFeatures
    {
      get { return _globalFeatures; }
    }

    public Side Side
    {
      get { return _side; }
    }

    public string HiType
    {
      get { return _hiType; }
    }

    public Version HiVersion
    {
      get { return _hiVersion; }
    }

    public PrivateLabel PrivateLabel
    {
      get { return _privateLabel; }
    }
  }
}
