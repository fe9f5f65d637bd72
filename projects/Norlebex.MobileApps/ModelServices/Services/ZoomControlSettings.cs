/*
 * Holds zoom-control state for display: validity, the current and default zoom positions, the
 * available positions, and the toggle programs that support zoom. The zoom service feeds Update
 * from the fitting-side modifier's value range and feeds UpdateZoomControlPrograms from the
 * filtered toggle programs.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.ValueRanges;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public sealed class ZoomControlSettings : ValidatableSettingsBase, IZoomControlSettings
    {
        #region fields

        private ZoomPosition _currentZoomPosition;
        private ZoomPosition _defaultZoomPosition;
        private IEnumerable<ZoomPosition> _availableZoomPositions;
        /// <summary>
        /// One collection instance is kept for the object's life and only its contents are
        /// replaced, so observers bound through ZoomControlPrograms keep a valid reference.
        /// </summary>
        private readonly BulkObservableCollection<IToggleProgramDescriptor> _zoomControlPrograms =
            new BulkObservableCollection<IToggleProgramDescriptor>();

        #endregion

        #region public properties

        public IEnumerable<ZoomPosition> AvailableZoomPositions
        {
            get { return _availableZoomPositions; }
        }

        public ZoomPosition CurrentZoomPosition
        {
            get { return _currentZoomPosition; }
        }

        public ZoomPosition DefaultZoomPosition
        {
            get { return _defaultZoomPosition; }
        }

        public IReadOnlyObservableCollection<IToggleProgramDescriptor> ZoomControlPrograms
        {
            get
            {
                return _zoomControlPrograms;
            }
        }
        #endregion

        #region public functions

        public bool Update(bool isValid, IEnumValueRange<ZoomPosition> valueRange)
        {
            var hasChanged = false;

            // The non-short-circuit |= makes all four updates run and notify even after an earlier
            // one already reported a change.
            hasChanged |= UpdateIsValid(isValid);
            hasChanged |= ChangeAndNotify(ref _currentZoomPosition, valueRange.CurrentValue, "CurrentZoomPosition");
            hasChanged |= ChangeAndNotify(ref _defaultZoomPosition, valueRange.DefaultValue, "DefaultZoomPosition");
            hasChanged |= ChangeAndNotify(ref _availableZoomPositions, valueRange.Range, "AvailableZoomPositions");

            return hasChanged;
        }

        /// <summary>
        /// The whole contents are swapped in one call, and the method returns true whether or not
        /// the programs differ.
        /// </summary>
        public bool UpdateZoomControlPrograms(IEnumerable<IToggleProgramDescriptor> zoomControlPrograms)
        {
            _zoomControlPrograms.ReplaceCollection(zoomControlPrograms);

            return true;
        }
        #endregion
    }
}
