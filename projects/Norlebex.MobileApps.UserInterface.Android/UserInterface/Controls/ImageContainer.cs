/*
 * Wraps a drawable that must not be null and hands it back cast to the type the caller asks for.
 * GetImage returns it when it is an instance of T and throws InvalidOperationException otherwise,
 * so asking for a BitmapDrawable when a ColorDrawable was wrapped fails.
 */
#region Using Directives

using System;
using System.Globalization;

using Android.Graphics.Drawables;

#endregion

namespace Norlebex.MobileApps.UserInterface.Controls
{
    public sealed class ImageContainer : IImageContainer
    {
        #region Fields

        private readonly Drawable _drawable;

        #endregion

        #region Constructors and Destructor

        public ImageContainer(Drawable drawable)
        {
            _drawable = Core.Guard.ArgumentNotNull(drawable, "drawable");
        }

        #endregion

        #region Methods

        public T GetImage<T>() where T : class
        {
            var image = _drawable as T;
            if (image == null)
            {
                throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "ViewContainer does not contain a image of the given type. Expected: {0}, received: {1}", typeof(Drawable), typeof(T)));
            }

            return image;
        }

        #endregion
    }
}
