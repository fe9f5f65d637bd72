/*
 * Shows one clickable view for each program of a program-selection view model in a vertical list,
 * and keeps that list in step with the model while the fragment is started. OnCreateView builds
 * the empty LinearLayout. OnStart starts the view model, subscribes to its collection, property
 * and accessibility events and then fills the list; OnStop undoes these steps in reverse order.
 * Subclasses build the concrete view for each descriptor through CreateProgramView. A click on a
 * view sends its descriptor to the view model's SetActiveProgramCommand, and model events refresh
 * the enabled and active look of the views.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.UserInterface.Controls.ProgramSelection.ProgramViews;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection;

namespace Norlebex.MobileApps.UserInterface.Controls.ProgramSelection
{
    public abstract class ProgramSelectionFragmentBase<TProgramDescriptor> : Fragment where TProgramDescriptor : class, IProgramDescriptor
    {
        private readonly IProgramSelectionViewModel<TProgramDescriptor> _viewModel;
        private readonly IProgramViewFactory _programViewFactory;

        /// <summary>
        /// Holds the program views as its children. It is created in OnCreateView, which the
        /// fragment lifecycle runs before OnStart adds any view.
        /// </summary>
        private LinearLayout _programListLayout;
        private IEnumerable<ProgramViewBase<TProgramDescriptor>> ProgramViews
        {
            get
            {
                // Copies the layout's children into a new list on every read, so a caller such as
                // RemoveAllProgramViews can remove views from the layout while it loops without
                // disturbing the loop.
                var actualProgramViews = new List<ProgramViewBase<TProgramDescriptor>>();
                for (int i = 0; i < _programListLayout.ChildCount; i++)
                {
                    actualProgramViews.Add(_programListLayout.GetChildAt(i) as ProgramViewBase<TProgramDescriptor>);
                }

                return actualProgramViews;
            }
        }

        /// <summary>
        /// Called once for each descriptor when views are added. The returned view should expose
        /// that same descriptor instance, because GetProgramView matches views to descriptors by
        /// reference.
        /// </summary>
        protected abstract ProgramViewBase<TProgramDescriptor> CreateProgramView(TProgramDescriptor programDescriptor);

        protected ProgramSelectionFragmentBase(IProgramSelectionViewModel<TProgramDescriptor> viewModel, IProgramViewFactory programViewFactory)
        {
            _viewModel = viewModel.ArgumentNotNull("viewModel");
            _programViewFactory = programViewFactory.ArgumentNotNull("programViewFactory");
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _programListLayout = new LinearLayout(inflater.Context)
            {
                LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent),
                Orientation = Orientation.Vertical
            };

            return _programListLayout;
        }

        public override void OnStart()
        {
            base.OnStart();

            // The view model is started and the handlers are subscribed before the list is filled
            // from AvailablePrograms.
            _viewModel.Start();

            RegisterEvents();

            AddAllProgramViews();
            ForeachProgramView(UpdateProgramViewIsEnabled);
        }

        public override void OnStop()
        {
            base.OnStop();

            // Views are removed first, so their Click handlers are detached before the model
            // events are unsubscribed and the view model is stopped; the next OnStart rebuilds
            // every view.
            RemoveAllProgramViews();

            UnregisterEvents();

            _viewModel.Stop();
        }

        /// <summary>
        /// Exposed so subclasses can build their views in CreateProgramView.
        /// </summary>
        protected IProgramViewFactory ProgramViewFactory
        {
            get { return _programViewFactory; }
        }

        /// <summary>
        /// Runs over a snapshot of the current children, so the action may remove views from the
        /// layout.
        /// </summary>
        protected void ForeachProgramView(Action<ProgramViewBase<TProgramDescriptor>> action)
        {
            foreach (var programView in ProgramViews)
            {
                action(programView);
            }
        }

        private void AddAllProgramViews()
        {
            AddProgramViews(_viewModel.ProgramSettings.AvailablePrograms);
        }

        private void AddProgramViews(IEnumerable<TProgramDescriptor> programDescriptors)
        {
            foreach (var programDescriptor in programDescriptors)
            {
                var programView = CreateProgramView(programDescriptor);

                // Each new view gets its enabled and active state before it is shown; its click
                // handler is attached here and detached again in RemoveProgramView.
                UpdateProgramViewIsEnabled(programView);

                programView.Click += OnProgramClick;

                // AddView appends, so a new view always goes to the end of the list, whatever
                // position its descriptor has in the collection.
                _programListLayout.AddView(programView);
            }
        }

        private void RemoveAllProgramViews()
        {
            ForeachProgramView(RemoveProgramView);
        }

        /// <summary>
        /// A descriptor with no matching view yields null, which is skipped.
        /// </summary>
        private void RemoveProgramViews(IEnumerable<TProgramDescriptor> programDescriptors)
        {
            foreach (var programDescriptor in programDescriptors)
            {
                var programViewToRemove = GetProgramView(programDescriptor);

                if (programViewToRemove != null)
                {
                    RemoveProgramView(programViewToRemove);
                }
            }
        }

        private void RemoveProgramView(ProgramViewBase<TProgramDescriptor> programView)
        {
            programView.Click -= OnProgramClick;
            _programListLayout.RemoveView(programView);
        }

        private ProgramViewBase<TProgramDescriptor> GetProgramView(TProgramDescriptor programDescriptor)
        {
            // TProgramDescriptor is constrained to class, so == compares references: a view is
            // found only for the very descriptor instance it was created with, and null is
            // returned when none matches.
            return ProgramViews.FirstOrDefault(p => p.ProgramDescriptor == programDescriptor);
        }

        private void UpdateProgramViewIsEnabled(ProgramViewBase<TProgramDescriptor> programView)
        {
            programView.Enabled = _viewModel.IsProgramAccessible(programView.ProgramDescriptor);
            // Called after Enabled is set, so the view refreshes with the new enabled value
            // already in place.
            programView.UpdateIsActive();
        }

        protected virtual void OnAvailableProgramsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.RunOnUIThreadIfAttached(() => 
            {
                // A Reset carries no item lists, so the whole list is rebuilt from
                // AvailablePrograms.
                if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    RemoveAllProgramViews();
                    AddAllProgramViews();
                }
                else
                {
                    // Add, Remove, Replace and Move are all handled as "remove the old items, then
                    // add the new ones". A null item list counts as empty, and OfType drops items
                    // that are not TProgramDescriptor. For example, when A is replaced by B, A's
                    // view is removed and B's view is appended at the end.
                    var oldProgramDescriptors = e.OldItems == null ? Enumerable.Empty<TProgramDescriptor>() : e.OldItems.OfType<TProgramDescriptor>();
                    var newProgramDescriptors = e.NewItems == null ? Enumerable.Empty<TProgramDescriptor>() : e.NewItems.OfType<TProgramDescriptor>();

                    RemoveProgramViews(oldProgramDescriptors);
                    AddProgramViews(newProgramDescriptors);
                }
            });
        }

        private void OnProgramSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RunOnUIThreadIfAttached(() => 
            {
                // Only a change of ActiveProgram is handled; every view then refreshes its active
                // state, and other property names are ignored.
                if (e.PropertyName == "ActiveProgram")
                {
                    ForeachProgramView(programView => programView.UpdateIsActive());
                }
            });
        }

        private void OnIsProgramAccessibleChanged(object sender, EventArgs e)
        {
            this.RunOnUIThreadIfAttached(() => ForeachProgramView(UpdateProgramViewIsEnabled));
        }

        private void OnProgramClick(object sender, EventArgs e)
        {
            var programView = sender as ProgramViewBase<TProgramDescriptor>;
            if (programView != null)
            {
               // The views are not changed here; they are refreshed only by the model event
               // handlers in this class.
               _viewModel.SetActiveProgramCommand.Execute(programView.ProgramDescriptor);
            }
        }

        private void RegisterEvents()
        {
            // UnregisterEvents removes these handlers through the same properties, so
            // ProgramSettings and AvailablePrograms must return the same instances between OnStart
            // and OnStop for the removal to match.
            _viewModel.ProgramSettings.AvailablePrograms.CollectionChanged += OnAvailableProgramsCollectionChanged;
            _viewModel.ProgramSettings.PropertyChanged += OnProgramSettingsPropertyChanged;
            _viewModel.IsProgramAccessibleChanged += OnIsProgramAccessibleChanged;
        }

        private void UnregisterEvents()
        {
            _viewModel.ProgramSettings.AvailablePrograms.CollectionChanged -= OnAvailableProgramsCollectionChanged;
            _viewModel.ProgramSettings.PropertyChanged -= OnProgramSettingsPropertyChanged;
            _viewModel.IsProgramAccessibleChanged -= OnIsProgramAccessibleChanged;
        }
    }
}
