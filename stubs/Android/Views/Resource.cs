// Stand-in for the Android framework's resource ids (Android.Resource in Mono.Android) that the app and this host use.
namespace Android
{
    public sealed class Resource
    {
        private Resource()
        {
        }

        public static class Attribute
        {
            public const int StateEnabled = 16842910;
            public const int StateChecked = 16842912;
            public const int StateSelected = 16842913;
        }

        public static class Id
        {
            public const int Content = 16908290;
            public const int Message = 16908299;
            public const int Title = 16908310;
            public const int Button1 = 16908313;
            public const int Button2 = 16908314;
            public const int Button3 = 16908315;
            public const int Custom = 16908331;
            public const int Home = 16908332;
        }
    }
}
