/*
 * Holds the zoom-control state that the service publishes: validity, the current, default and
 * available zoom positions, and the toggle programs that support zoom. Update copies a value range
 * in and tells the caller whether anything changed. The program list is replaced as a whole.
 */
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.ValueRanges;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.ModelServices.Services;
using System.Collections.Generic;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public sealed class ZoomControlSettings : ValidatableSettingsBase, IZoomControlSettings
    {
        private ZoomPosition _currentZoomPosition;
        private ZoomPosition _defaultZoomPosition;
        private IEnumerable<ZoomPosition> _availableZoomPositions;
        private readonly BulkObservableCollection<IToggleProgramDescriptor> _zoomControlPrograms = new BulkObservableCollection<IToggleProgramDescriptor>();
        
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
            get { return _zoomControlPrograms; }
        }

        /// <summary>
        /// Each step uses non-short-circuit |=, so every field is updated even after an earlier
        /// change is found. For example, a validity change followed by unchanged positions still
        /// returns true.
        /// </summary>
        public bool Update(bool isValid, IEnumValueRange<ZoomPosition> valueRange)
        {
            var isChanged = false;
            isChanged |= base.UpdateIsValid(isValid);
            isChanged |= ChangeAndNotify(ref _currentZoomPosition, valueRange.CurrentValue, "CurrentZoomPosition");
            isChanged |= ChangeAndNotify(ref _defaultZoomPosition, valueRange.DefaultValue, "DefaultZoomPosition");
            isChanged |= ChangeAndNotify(ref _availableZoomPositions, valueRange.Range, "AvailableZoomPositions");

            return isChanged;
        }

        /// <summary>
        /// The whole collection is swapped in one bulk replace, and the result is always true,
        /// whatever the input holds.
        /// </summary>
        public bool UpdateZoomControlPrograms(IEnumerable<IToggleProgramDescriptor> zoomControlPrograms)
        {
            _zoomControlPrograms.ReplaceCollection(zoomControlPrograms);
            return true;
        }
    }
}
