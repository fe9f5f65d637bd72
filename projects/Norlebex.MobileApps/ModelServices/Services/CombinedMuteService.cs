/*
 * Combines the per-side mute state of the active program into one snapshot. Both modifier managers
 * and the fitting data manager notify it of changes, and each notification rereads validity and
 * both sides' mute states into CombinedMuteSettings, raising SettingsUpdated only when a value
 * changed. Which modifier decides a side depends on whether the fitting is a CROS assignment.
 */
namespace Norlebex.MobileApps.ModelServices.Services
{
    using System;
    using Core;
    using Core.Common.Events;
    using Internal.ModifierManagers;
    using Internal.ModifierManagers.Program;
    using Model.Common;
    using Model.Fitting;
    using Model.ProgramManagement.Modifiers;

    #region Usings



    #endregion

    #region Class

    public sealed class CombinedMuteService : ICombinedMuteService
    {
        #region Fields

        /// <summary>
        /// Created at field initialisation so the constructor's final UpdateSettings call has a
        /// target.
        /// </summary>
        private readonly CombinedMuteSettings _settings = new CombinedMuteSettings();
        private readonly IFittingDataManager _fittingDataManager;
        private readonly IProgramModifierManager<ICrosMuteModifier> _crosMuteModifierManager;
        private readonly IProgramModifierManager<IMuteModifier> _muteModifierManager;

        #endregion

        #region Constructors

        public CombinedMuteService(IModifierManagerFactory modifierManagerFactory, IFittingDataManager fittingDataManager)
        {
            // The factory is only needed to create the two managers here, so it is checked but not
            // kept.
            Guard.ArgumentNotNull(modifierManagerFactory, nameof(modifierManagerFactory));
            _fittingDataManager = Guard.ArgumentNotNull(fittingDataManager, nameof(fittingDataManager));

            _crosMuteModifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<ICrosMuteModifier>();
            _muteModifierManager = modifierManagerFactory.CreateActiveProgramModifierManager<IMuteModifier>();

            _crosMuteModifierManager.ModifiersChanged += OnAnyModifierChange;
            _crosMuteModifierManager.ModifierUpdated += OnAnyModifierChange;
            _muteModifierManager.ModifiersChanged += OnAnyModifierChange;
            _muteModifierManager.ModifierUpdated += OnAnyModifierChange;
            _fittingDataManager.FittingDataChanged += OnFittingDataChanged;

            // Seeds the snapshot from the current state, since no change event may have fired yet.
            UpdateSettings();
        }

        #endregion

        #region Properties

        public ICombinedMuteSettings Settings
        {
            get { return _settings; }
        }

        #endregion

        #region Events

        public event EventHandler SettingsUpdated;

        #endregion

        #region EventHandling

        private void OnAnyModifierChange(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void OnFittingDataChanged(object sender, EventArgs<bool> e)
        {
            UpdateSettings();
        }

        #endregion

        #region Methods

        private void UpdateSettings()
        {
            if (_settings.UpdateSettings(GetIsValid(), GetIsMuted(Side.LeftSide), GetIsMuted(Side.RightSide)))
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }

        private bool GetIsValid()
        {
            return _fittingDataManager.HasFittingData;
        }

        private bool GetIsMuted(Side side)
        {
            // Without fitting data both sides read as unmuted and GetIsValid returns false, so the
            // snapshot is marked invalid rather than left with old values.
            if (!_fittingDataManager.HasFittingData)
            {
                return false;
            }

            if (_fittingDataManager.FittingDescription.HiAssignmentType == HiAssignmentType.Cros)
            {
                return GetIsMutedForCrosSystem(side);
            }

            return GetIsMutedForNonCrosSystem(side);
        }

        private bool GetIsMutedForNonCrosSystem(Side side)
        {
            IMuteModifier muteModifier = _muteModifierManager.Modifiers[side.ToActionSide()];

            return muteModifier.IsMuted;
        }

        private bool GetIsMutedForCrosSystem(Side side)
        {
            // In a CROS fitting each side is judged differently: a side listed in FittingSides
            // uses its own mute modifier, while any other side takes the CROS mute flag of the
            // fitting-side modifier. For example, with only the left side fitted, left reads the
            // left mute modifier and right reads IsCrosMuted.
            bool isFittingSide = _fittingDataManager.FittingDescription.FittingSides.Contains(side.ToSides());

            if (isFittingSide)
            {
                return _muteModifierManager.Modifiers[side.ToActionSide()].IsMuted;
            }

            return _crosMuteModifierManager.FittingSideModifier.IsCrosMuted;
        }


        #endregion
    }

    #endregion
}
