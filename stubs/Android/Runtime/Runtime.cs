// Stand-in for Android.Runtime (Mono.Android): Java handle types, JavaCast, and the resource id updater.
using System;
using System.Reflection;
using Android.Content.Res;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public static class Extensions
    {
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            if (instance == null)
            {
                return null;
            }

            // Mono.Android's JavaCast can also wrap the same Java object as another bound type
            // through JNI, but this stub converts only by the .NET type and throws for anything
            // else.
            return instance as TResult ?? throw new InvalidCastException(
                string.Format("Unable to convert instance of type '{0}' to type '{1}'.", instance.GetType().FullName, typeof(TResult).FullName));
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }

        public bool IsApplication { get; set; }
    }

    public static class ResourceIdManager
    {
        private static bool _updated;

        // Calls the app's designer UpdateIdValues once, which copies the app's ids into the libraries' Resource classes.
        public static void UpdateIdValues()
        {
            if (_updated)
            {
                return;
            }

            var resourceType = ResourceTable.AppResourceType;
            if (resourceType == null)
            {
                return;
            }

            _updated = true;
            var update = resourceType.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
            update?.Invoke(null, null);
        }

        internal static void Reset() => _updated = false;
    }
}
