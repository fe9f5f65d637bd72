// Stand-in for java.lang as bound by Mono.Android: the Java object base and the java.lang types the app calls.
using System;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject
    {
        public Object()
        {
        }

        /// <summary>
        /// The transfer argument is ignored in this stub; Mono.Android uses it to decide whether to
        /// keep, take over or release the JNI reference.
        /// </summary>
        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }

        public Class Class => new Class(GetType());

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Empty in this stub, so disposing releases nothing; in Mono.Android, Dispose(bool) drops
        /// the object's JNI reference.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public static explicit operator int(Object value) => Convert.ToInt32(Unwrap(value));

        public static explicit operator bool(Object value) => Convert.ToBoolean(Unwrap(value));

        internal static object Unwrap(object value) => value is Boxed boxed ? boxed.Value : value;

        internal static Object Wrap(object value) => value == null ? null : value as Object ?? new Boxed(value);

        private sealed class Boxed : Object
        {
            internal readonly object Value;

            internal Boxed(object value)
            {
                Value = value;
            }

            public override string ToString() => Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture);

            public override bool Equals(object obj) => obj is Boxed other && Equals(Value, other.Value);

            public override int GetHashCode() => Value.GetHashCode();
        }
    }

    public sealed class Class : Object
    {
        private readonly Type _type;

        internal Class(Type type)
        {
            _type = type;
        }

        /// <summary>
        /// Gives the .NET full type name in this stub, unlike Android, where Class.Name is the Java
        /// class name.
        /// </summary>
        public string Name => _type.FullName;

        public Reflect.Method[] GetMethods()
        {
            // Non-public methods are included here, unlike Java's getMethods, which returns public
            // methods only.
            return _type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(m => !m.IsSpecialName)
                .Select(m => new Reflect.Method(m))
                .ToArray();
        }
    }

    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    public class Runnable : Object, IRunnable
    {
        private readonly Action _handler;

        public Runnable(Action handler)
        {
            _handler = handler;
        }

        public void Run() => _handler?.Invoke();
    }

    public class Thread : Object
    {
        public interface IUncaughtExceptionHandler : IJavaObject
        {
            void UncaughtException(Thread thread, Throwable ex);
        }

        public static IUncaughtExceptionHandler DefaultUncaughtExceptionHandler { get; set; }

        internal Thread(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public static class JavaSystem
    {
        public static void Exit(int status) => Environment.Exit(status);
    }

    public class Throwable : System.Exception, IJavaObject
    {
        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }

        public Throwable(string message, System.Exception cause) : base(message, cause)
        {
        }

        /// <summary>
        /// Always IntPtr.Zero in this stub, since no Java exception object stands behind it.
        /// </summary>
        public IntPtr Handle => IntPtr.Zero;

        public void Dispose()
        {
        }
    }

    public class Exception : Throwable
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }

        public Exception(string message, System.Exception cause) : base(message, cause)
        {
        }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException()
        {
        }

        public RuntimeException(string message) : base(message)
        {
        }

        public RuntimeException(string message, System.Exception cause) : base(message, cause)
        {
        }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message)
        {
        }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message)
        {
        }
    }

    public class SecurityException : RuntimeException
    {
        public SecurityException(string message) : base(message)
        {
        }
    }

    public class IndexOutOfBoundsException : RuntimeException
    {
        public IndexOutOfBoundsException(string message) : base(message)
        {
        }
    }
}

namespace Java.Lang.Reflect
{
    public sealed class Method : Java.Lang.Object
    {
        private readonly MethodInfo _method;

        internal Method(MethodInfo method)
        {
            _method = method;
        }

        // Java names start lower case: a .NET method RemoveBond is seen as removeBond.
        public string Name => char.ToLowerInvariant(_method.Name[0]) + _method.Name.Substring(1);

        public Java.Lang.Object Invoke(Java.Lang.Object obj, params Java.Lang.Object[] args)
        {
            var arguments = (args ?? new Java.Lang.Object[0]).Select(a => Java.Lang.Object.Unwrap(a)).ToArray();
            try
            {
                return Java.Lang.Object.Wrap(_method.Invoke(_method.IsStatic ? null : obj, arguments));
            }
            catch (TargetInvocationException e)
            {
                throw new InvocationTargetException(e.InnerException);
            }
        }
    }

    public class InvocationTargetException : Java.Lang.Exception
    {
        /// <summary>
        /// Takes the cause's message, unlike Java, where an InvocationTargetException built from a
        /// target alone has a null message.
        /// </summary>
        public InvocationTargetException(System.Exception cause) : base(cause?.Message, cause)
        {
        }
    }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Exception
    {
        public IOException()
        {
        }

        public IOException(string message) : base(message)
        {
        }

        public IOException(string message, System.Exception cause) : base(message, cause)
        {
        }
    }
}

namespace Java.Util
{
    public sealed class UUID : Java.Lang.Object
    {
        internal UUID(Guid value)
        {
            Value = value;
        }

        internal Guid Value { get; }

        public static UUID FromString(string name)
        {
            // Guid.TryParse also accepts .NET forms such as braces or 32 digits without hyphens,
            // which Java's UUID.fromString rejects.
            if (!Guid.TryParse(name, out var value))
            {
                throw new Java.Lang.IllegalArgumentException("Invalid UUID string: " + name);
            }

            return new UUID(value);
        }

        public override string ToString() => Value.ToString("D");

        public override bool Equals(object obj) => obj is UUID other && other.Value == Value;

        public override int GetHashCode() => Value.GetHashCode();
    }
}
