/*
 * Describes one batch of changes to a collection of programs as an action plus added, removed and
 * updated item lists, and folds successive batches together. The public constructor puts its items
 * in the one list matching Add, Remove or Update and leaves the other two empty. A None action is
 * allowed there only with no items, and Reset cannot be requested directly. Merge combines two
 * descriptors into a new one: it keeps a single action when both share it, and otherwise produces
 * a Reset that carries all three lists. NullInstance is one shared descriptor per program type,
 * built by the static constructor.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Norlebex.MobileApps.Core;

    public sealed class ProgramCollectionChangedDescriptor<TProgram> where TProgram : IModifiableProgram
    {
        private readonly ProgramCollectionChangedAction _action;

        /// <summary>
        /// Each list starts empty, so consumers can enumerate any of the three without a null
        /// check, whatever the action.
        /// </summary>
        private readonly IEnumerable<TProgram> _addedItems = Enumerable.Empty<TProgram>();

        private readonly IEnumerable<TProgram> _removedItems = Enumerable.Empty<TProgram>();

        private readonly IEnumerable<TProgram> _updatedItems = Enumerable.Empty<TProgram>();

        /// <summary>
        /// Built by the static constructor through the parameterless private constructor, so it
        /// keeps the field defaults: all three lists empty and the action at its enum's default
        /// value.
        /// </summary>
        private static readonly ProgramCollectionChangedDescriptor<TProgram> NullInstanceBackingField;

        public ProgramCollectionChangedDescriptor(ProgramCollectionChangedAction action, IEnumerable<TProgram> items)
        {
            // The action is stored before the checks because EnsureValidState reads _action rather
            // than its argument.
            _action = Guard.ArgumentIsDefined(action, "action");
            Guard.ArgumentNotNull(items, "items");

            // Any may start enumerating items, so a deferred sequence is partly run here as well
            // as later by consumers.
            EnsureValidState(items);
            // Reset is reserved for the private three-list constructor used by Merge; passing it
            // here throws ArgumentException.
            EnsureActionIsNotReset(action);

            // None matches no case, so a None descriptor built here keeps all three lists empty.
            switch (action)
            {
                case ProgramCollectionChangedAction.Add:
                    _addedItems = items;
                    break;
                case ProgramCollectionChangedAction.Remove:
                    _removedItems = items;
                    break;
                case ProgramCollectionChangedAction.Update:
                    _updatedItems = items;
                    break;
            }
        }

        /// <summary>
        /// Only Merge calls this, when the two descriptors disagree on their action or are both
        /// Reset.
        /// </summary>
        private ProgramCollectionChangedDescriptor(IEnumerable<TProgram> addedPrograms, IEnumerable<TProgram> removedPrograms, IEnumerable<TProgram> updatedPrograms)
        {
            _addedItems = Guard.ArgumentNotNull(addedPrograms, "addedPrograms");
            _removedItems = Guard.ArgumentNotNull(removedPrograms, "removedPrograms");
            _updatedItems = Guard.ArgumentNotNull(updatedPrograms, "updatedPrograms");
            _action = ProgramCollectionChangedAction.Reset;
        }

        static ProgramCollectionChangedDescriptor()
        {
            NullInstanceBackingField = new ProgramCollectionChangedDescriptor<TProgram>();
        }

        private ProgramCollectionChangedDescriptor()
        {
        }

        public static ProgramCollectionChangedDescriptor<TProgram> NullInstance
        {
            get { return NullInstanceBackingField; }
        }

        public ProgramCollectionChangedAction Action
        {
            get { return _action; }
        }

        public IEnumerable<TProgram> AddedItems
        {
            get { return _addedItems; }
        }

        public IEnumerable<TProgram> RemovedItems
        {
            get { return _removedItems; }
        }

        public IEnumerable<TProgram> UpdatedItems
        {
            get { return _updatedItems; }
        }

        public ProgramCollectionChangedDescriptor<TProgram> Merge(ProgramCollectionChangedDescriptor<TProgram> source)
        {
            Guard.ArgumentNotNull(source, "source");

            // A None descriptor contributes nothing, so the other side is returned as is rather
            // than copied.
            if (_action == ProgramCollectionChangedAction.None)
            {
                return source;
            }

            if (source.Action == ProgramCollectionChangedAction.None)
            {
                return this;
            }

            // Example: Add {A, B} merged with Add {B, C} gives a new Add of {A, B, C}, since Union
            // drops duplicates by default equality; two Reset descriptors match no case below and
            // fall through to the combined result.
            if (_action == source.Action)
            {
                switch (_action)
                {
                    case ProgramCollectionChangedAction.Add:
                        return new ProgramCollectionChangedDescriptor<TProgram>(_action, _addedItems.Union(source.AddedItems));

                    case ProgramCollectionChangedAction.Remove:
                        return new ProgramCollectionChangedDescriptor<TProgram>(_action, _removedItems.Union(source.RemovedItems));

                    case ProgramCollectionChangedAction.Update:
                        return new ProgramCollectionChangedDescriptor<TProgram>(_action, _updatedItems.Union(source.UpdatedItems));
                }
            }

            // Mixed actions become a Reset holding every list, e.g. Add {A} merged with Remove {B}
            // yields added {A}, removed {B}, updated empty; Union is deferred, so the lists are
            // recomputed from the sources each time they are read.
            return new ProgramCollectionChangedDescriptor<TProgram>(_addedItems.Union(source.AddedItems),
                                                                    _removedItems.Union(source.RemovedItems),
                                                                    _updatedItems.Union(source.UpdatedItems));
        }

        /// <summary>
        /// Produces text such as "[Add 3 added items]"; counting enumerates each list, including
        /// any deferred Union built by Merge.
        /// </summary>
        public override string ToString()
        {
            string additionalMessage;

            switch (_action)
            {
                case ProgramCollectionChangedAction.Add:
                    additionalMessage = string.Format(CultureInfo.InvariantCulture, "{0} added items", _addedItems.Count());
                    break;

                case ProgramCollectionChangedAction.None:
                    additionalMessage = "no item changes";
                    break;

                case ProgramCollectionChangedAction.Remove:
                    additionalMessage = string.Format(CultureInfo.InvariantCulture, "{0} removed items", _removedItems.Count());
                    break;

                case ProgramCollectionChangedAction.Reset:
                    additionalMessage = string.Format(CultureInfo.InvariantCulture,
                                                      "{0} added items, {1} removed items, {2} updated items",
                                                      _addedItems.Count(),
                                                      _removedItems.Count(),
                                                      _updatedItems.Count());
                    break;

                case ProgramCollectionChangedAction.Update:
                    additionalMessage = string.Format(CultureInfo.InvariantCulture, "{0} upadted items", _updatedItems.Count());
                    break;

                default:
                    additionalMessage = "Unexpected action";
                    break;
            }

            return string.Format(CultureInfo.InvariantCulture, "[{0} {1}]", _action, additionalMessage);
        }

        /// <summary>
        /// With a Reset action, present items throw InvalidOperationException here, while an empty
        /// list passes and is then rejected by EnsureActionIsNotReset.
        /// </summary>
        private void EnsureValidState(IEnumerable<TProgram> items)
        {
            if (_action == ProgramCollectionChangedAction.None && items.Any())
            {
                throw new System.InvalidOperationException("An action of None can not have any items associated with it.");
            }

            if (_action == ProgramCollectionChangedAction.Reset && items.Any())
            {
                throw new System.InvalidOperationException("An action of Reset can not have any items associated with it.");
            }
        }

        private void EnsureActionIsNotReset(ProgramCollectionChangedAction action)
        {
            if (action == ProgramCollectionChangedAction.Reset)
            {
                throw new System.ArgumentException(
                    string.Format(CultureInfo.InvariantCulture, "Can not be used with an action of '{0}'", action), "action");
            }
        }
    }
}
