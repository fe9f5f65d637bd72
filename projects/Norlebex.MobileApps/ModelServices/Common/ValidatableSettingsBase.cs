/*
 * Base for settings objects that track whether they are valid and report changes through
 * PropertyChanged. Derived classes call UpdateIsValid, which raises PropertyChanged for "IsValid"
 * and then IsValidChanged, but only when the stored flag actually changes. The ChangeAndNotify
 * overloads all route to the shared PropertyChanged extension, and the collection overloads first
 * wrap arrays or dictionaries in read-only views.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.ModelServices.Common
{
    public abstract class ValidatableSettingsBase : IValidatableSettings, INotifyPropertyChanged
    {
        private bool _isValid;

        protected ValidatableSettingsBase()
        {
        }

        public event EventHandler<EventArgs<bool>> IsValidChanged;

        public virtual bool IsValid
        {
            get { return _isValid; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected bool UpdateIsValid(bool isValid)
        {
            // PropertyChanged goes out first through the shared extension; IsValidChanged follows
            // only if the value differed, so passing the current value raises nothing.
            var changed = ChangeAndNotify(ref _isValid, isValid, "IsValid");
            if (changed)
            {
                IsValidChanged.Notify(this, new EventArgs<bool>(isValid));
            }

            return changed;
        }

        protected bool ChangeAndNotify<TField>(ref TField field, TField value, string propertyName)
        {
            return PropertyChanged.ChangeAndNotify(ref field, value, this, propertyName);
        }

        protected bool ChangeAndNotify<TElement>(ref ReadOnlyCollection<TElement> left, TElement[] right, string name)
        {
            // An element-wise comparison stops an equal array from raising a change. SequenceEqual
            // throws if either side is null.
            if (left.SequenceEqual(right)) return false;

            return ChangeAndNotify(ref left, new ReadOnlyCollection<TElement>(right), name);
        }

        protected bool ChangeAndNotify<TKey, TValue>(ref ReadOnlyDictionary<TKey, TValue> left, Dictionary<TKey, TValue> right, string name)
        {
            // Unlike the array overload, the contents are not compared before the dictionary is
            // wrapped.
            return ChangeAndNotify(ref left, new ReadOnlyDictionary<TKey, TValue>(right), name);
        }

        protected bool ChangeAndNotify<TValue>(ref IEnumerable<TValue> currentValue, IEnumerable<TValue> newValue, string name)
        {
            // If either side is null, the sequence check is skipped and the shared extension alone
            // decides whether this is a change.
            if (currentValue != null && newValue != null && currentValue.SequenceEqual(newValue))
                return false;

            return PropertyChanged.ChangeAndNotify(ref currentValue, newValue, this, name);
        }
    }
}
