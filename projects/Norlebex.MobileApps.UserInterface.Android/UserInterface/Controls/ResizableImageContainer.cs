/*
 * Decodes stored image bytes into Android drawables, either at full size or shrunk toward a
 * requested size. GetImage first decodes only the bounds to read the pixel dimensions. It then
 * picks a power-of-two sample size from them and decodes again with the same options object, so
 * the bitmap comes out reduced. AsImageContainer skips this and decodes at full resolution.
 */
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Norlebex.MobileApps.UserInterface.Controls
{
    public sealed class ResizableImageContainer : IResizableImageContainer
    {
        /// <summary>
        /// No bitmap is cached; each GetImage or AsImageContainer call decodes these bytes again.
        /// </summary>
        private readonly byte[] _imageData;

        public ResizableImageContainer(byte[] imageData)
        {
            _imageData = Core.Guard.ArgumentNotNull(imageData, nameof(imageData));
        }

        public T GetImage<T>(int desiredWidth, int desiredHeight) where T : class
        {
            var options = GetImageBoundsAsOptions(_imageData);

            options.InSampleSize = CalculateSampleSize(options, desiredWidth, desiredHeight);
            // This must be reset because the options object came from the bounds-only pass; left
            // true, this decode would again fill in only the dimensions and return no bitmap.
            options.InJustDecodeBounds = false;

            var bitmap = BitmapFactory.DecodeByteArray(_imageData, 0, _imageData.Length, options);

            // The "as" cast yields null rather than throwing when T is not a type that a
            // BitmapDrawable can be cast to.
            return new BitmapDrawable(bitmap) as T;
        }

        public IImageContainer AsImageContainer()
        {
            var drawable = new BitmapDrawable(BitmapFactory.DecodeByteArray(_imageData, 0, _imageData.Length));

            return new ImageContainer(drawable);
        }

        private BitmapFactory.Options GetImageBoundsAsOptions(byte[] imageData)
        {
            var options = new BitmapFactory.Options {InJustDecodeBounds = true};

            BitmapFactory.DecodeByteArray(imageData, 0, imageData.Length, options);

            return options;
        }

        private int CalculateSampleSize(BitmapFactory.Options options, int desiredWidth, int desiredHeight)
        {
            var height = options.OutHeight;
            var width = options.OutWidth;

            // This stays 1 when the image already fits both sides, so 800x600 into 1000x1000
            // decodes at full size.
            var inSampleSize = 1;

            // Doubles only while the halved sides still exceed their targets. It stops as soon as
            // either halved side fits. For example, 4000x3000 into 1000x1000 gives 2 and decodes
            // to 2000x1500.
            if (height > desiredHeight || width > desiredWidth)
            {
                int heightHalf = height/2,
                    widthHalf = width/2;

                while ((heightHalf/inSampleSize) > desiredHeight && (widthHalf/inSampleSize) > desiredWidth)
                {
                    inSampleSize *= 2;
                }
            }

            return inSampleSize;
        }
    }
}
