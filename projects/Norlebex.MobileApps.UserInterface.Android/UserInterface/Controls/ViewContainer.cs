/*
 * Wraps one non-null Android view and hands it back cast to a requested type. GetView uses an
 * as-cast and throws InvalidOperationException naming the expected and actual types when the view
 * is not of that type.
 */
using System;
using System.Globalization;
using Norlebex.MobileApps.Core;
using Android.Views;

namespace Norlebex.MobileApps.UserInterface.Controls
{
    public sealed class ViewContainer : IViewContainer
    {
        private readonly View _view;

        public ViewContainer(View view)
        {
            _view = Guard.ArgumentNotNull(view, "view");
        }

        /// <summary>
        /// Because the field is a View, GetView&lt;View&gt;() cannot fail; any base class or
        /// interface the view implements also works.
        /// </summary>
        public T GetView<T>() where T : class
        {
            var returnValue = _view as T;

            if (returnValue == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "ViewContainer does not contain a image of the given type. Expected: {0}, received: {1}", typeof (T), _view.GetType()));
            }

            return returnValue;
        }
    }
}
