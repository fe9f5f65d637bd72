// Stand-in for the ViewPagerIndicator library binding (DK.Ostebaronen.Droid.ViewPagerIndicator): a page indicator
// that follows its view pager's current page.
using Android.Content;
using Android.Support.V4.View;
using Android.Util;

namespace DK.Ostebaronen.Droid.ViewPagerIndicator
{
    public interface IPageIndicator : Android.Runtime.IJavaObject
    {
        void SetViewPager(ViewPager view);
    }

    /// <summary>
    /// Only CurrentPage changes here; no circles are drawn, unlike the library.
    /// </summary>
    public class CirclePageIndicator : Android.Views.View, IPageIndicator
    {
        private ViewPager _viewPager;

        public CirclePageIndicator(Context context) : base(context)
        {
        }

        public CirclePageIndicator(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal int CurrentPage { get; private set; }

        public void SetViewPager(ViewPager view)
        {
            if (_viewPager != null)
            {
                _viewPager.PageSelected -= OnPageSelected;
            }

            _viewPager = view ?? throw new Java.Lang.IllegalStateException("ViewPager does not have adapter instance.");
            if (view.Adapter == null)
            {
                throw new Java.Lang.IllegalStateException("ViewPager does not have adapter instance.");
            }

            CurrentPage = view.CurrentItem;
            view.PageSelected += OnPageSelected;
            Invalidate();
        }

        private void OnPageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            CurrentPage = e.Position;
            Invalidate();
        }
    }
}
