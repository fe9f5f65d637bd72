// Stand-in for the Calligraphy library binding: the context wrapper that applies custom fonts (fonts are not drawn here).
using Android.Content;

namespace Calligraphy
{
    public class CalligraphyContextWrapper : ContextWrapper
    {
        public CalligraphyContextWrapper(Context @base) : base(@base)
        {
        }
    }
}
