using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.ModelServices.Common;

// ReSharper disable once CheckNamespace
namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary> Settings of the fitting summary service.</summary>
    public interface IFittingSummarySettings : IValidatableSettings
    {
        /// <summary> Sides of the connected hearing instruments.</summary>
        /// <remarks> E.g. For an open fit, this will return connected left or right hearing instrument.</remarks>
        Sides HearingInstrumentSides { get; }

        /// <summary> Whether the connected hearing instruments are incompatible.</summary>
        /// <remarks> They can be incompatible when the market rules do not allow to connect a contra- or open fit to opposite fitting.</remarks>
        bool AreHearingInstrumentsIncompatible { get; }

        /// <summary> Sides of the connected hearing instruments being incompatible.</summary>
        /// <remarks> See <see cref="HearingInstrumentSides"/> for details on contra- or open fits.</remarks>
        Sides IncompatibleSides { get; }

        /// <summary> Whether the fitting is a CROS fitting or not.</summary>
        bool IsCrosSystem { get; }

        /// <summary> CROS fitting sides.</summary>
        Sides CrosSides { get; }

        /// <summary> <see cref="PrivateLabel"/> of the connected hearing instruments.</summary>
        PrivateLabel PrivateLabelSideAgnostic { get; }
    }
}
