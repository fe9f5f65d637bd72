// Stand-in for the TinyIoC library: a small working container with the members that
// Norlebex.MobileApps.Library.IoC.TinyDependencyInjectionContainer calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TinyIoC
{
    public sealed class NamedParameterOverloads : Dictionary<string, object>
    {
    }

    public class TinyIoCResolutionException : Exception
    {
        public TinyIoCResolutionException(Type type, Exception innerException = null)
            : base("Unable to resolve type: " + type.FullName, innerException)
        {
        }
    }

    public sealed class TinyIoCContainer : IDisposable
    {
        private readonly TinyIoCContainer _parent;
        private readonly List<Registration> _registrations = new List<Registration>();

        public TinyIoCContainer()
        {
        }

        private TinyIoCContainer(TinyIoCContainer parent)
        {
            _parent = parent;
        }

        public TinyIoCContainer GetChildContainer()
        {
            return new TinyIoCContainer(this);
        }

        public RegisterOptions Register<TRegister>() where TRegister : class
        {
            return Register<TRegister>(string.Empty);
        }

        public RegisterOptions Register<TRegister>(string name) where TRegister : class
        {
            return Add(new Registration(typeof(TRegister), name) { Implementation = typeof(TRegister) });
        }

        public RegisterOptions Register<TRegister, TImplementation>() where TRegister : class where TImplementation : class, TRegister
        {
            return Register<TRegister, TImplementation>(string.Empty);
        }

        public RegisterOptions Register<TRegister, TImplementation>(string name) where TRegister : class where TImplementation : class, TRegister
        {
            return Add(new Registration(typeof(TRegister), name) { Implementation = typeof(TImplementation) });
        }

        public RegisterOptions Register<TRegister>(Func<TinyIoCContainer, NamedParameterOverloads, TRegister> factory) where TRegister : class
        {
            return Register(factory, string.Empty);
        }

        public RegisterOptions Register<TRegister>(Func<TinyIoCContainer, NamedParameterOverloads, TRegister> factory, string name) where TRegister : class
        {
            return Add(new Registration(typeof(TRegister), name) { Factory = (c, p) => factory(c, p) });
        }

        public RegisterOptions Register<TRegister>(TRegister instance) where TRegister : class
        {
            return Register(typeof(TRegister), instance, string.Empty);
        }

        public RegisterOptions Register<TRegister>(TRegister instance, string name) where TRegister : class
        {
            return Register(typeof(TRegister), instance, name);
        }

        public RegisterOptions Register<TRegister, TImplementation>(TImplementation instance) where TRegister : class where TImplementation : class, TRegister
        {
            return Register(typeof(TRegister), instance, string.Empty);
        }

        public RegisterOptions Register(Type registerType, object instance)
        {
            return Register(registerType, instance, string.Empty);
        }

        private RegisterOptions Register(Type registerType, object instance, string name)
        {
            return Add(new Registration(registerType, name) { Instance = instance ?? throw new ArgumentNullException(nameof(instance)), IsInstance = true });
        }

        public MultiRegisterOptions RegisterMultiple<TRegister>(IEnumerable<Type> implementationTypes) where TRegister : class
        {
            return new MultiRegisterOptions(implementationTypes
                .Select(t => Add(new Registration(typeof(TRegister), t.FullName) { Implementation = t }))
                .ToList());
        }

        public TResolve Resolve<TResolve>() where TResolve : class
        {
            return (TResolve)Resolve(typeof(TResolve), string.Empty);
        }

        public TResolve Resolve<TResolve>(string name) where TResolve : class
        {
            return (TResolve)Resolve(typeof(TResolve), name);
        }

        public object Resolve(Type resolveType)
        {
            return Resolve(resolveType, string.Empty);
        }

        public object Resolve(Type resolveType, string name)
        {
            // A name that is not registered falls back to the unnamed registration here, while
            // TinyIoC by default throws a TinyIoCResolutionException for it.
            var registration = Find(resolveType, name) ?? Find(resolveType, string.Empty);
            if (registration != null)
            {
                return registration.GetObject(this);
            }

            var elementType = EnumerableElementType(resolveType);
            if (elementType != null)
            {
                var all = ResolveAll(elementType);
                var array = Array.CreateInstance(elementType, all.Count);
                for (var i = 0; i < all.Count; i++)
                {
                    array.SetValue(all[i], i);
                }

                return array;
            }

            return Construct(resolveType);
        }

        public IEnumerable<TResolve> ResolveAll<TResolve>() where TResolve : class
        {
            return ResolveAll(typeof(TResolve)).Cast<TResolve>().ToList();
        }

        private List<object> ResolveAll(Type resolveType)
        {
            var names = new List<string>();
            for (var container = this; container != null; container = container._parent)
            {
                lock (container._registrations)
                {
                    names.AddRange(container._registrations.Where(r => r.Type == resolveType).Select(r => r.Name));
                }
            }

            return names.Distinct().Select(n => Find(resolveType, n).GetObject(this)).ToList();
        }

        public bool CanResolve<TResolve>() where TResolve : class
        {
            return CanResolve(typeof(TResolve));
        }

        private bool CanResolve(Type type)
        {
            return Find(type, string.Empty) != null || EnumerableElementType(type) != null || FindConstructor(type) != null;
        }

        public void BuildUp(object input)
        {
            var properties = input.GetType().GetProperties()
                .Where(p => p.GetSetMethod() != null && p.GetIndexParameters().Length == 0 && !p.PropertyType.IsValueType);
            foreach (var property in properties)
            {
                if (property.GetValue(input, null) != null)
                {
                    continue;
                }

                try
                {
                    property.SetValue(input, Resolve(property.PropertyType), null);
                }
                catch (TinyIoCResolutionException)
                {
                }
            }
        }

        public void Dispose()
        {
            List<Registration> registrations;
            lock (_registrations)
            {
                registrations = _registrations.ToList();
                _registrations.Clear();
            }

            foreach (var registration in registrations.Where(r => r.IsSingleton && !r.IsInstance))
            {
                (registration.Instance as IDisposable)?.Dispose();
            }
        }

        private RegisterOptions Add(Registration registration)
        {
            lock (_registrations)
            {
                _registrations.RemoveAll(r => r.Type == registration.Type && r.Name == registration.Name);
                _registrations.Add(registration);
            }

            return new RegisterOptions(registration);
        }

        private Registration Find(Type type, string name)
        {
            for (var container = this; container != null; container = container._parent)
            {
                lock (container._registrations)
                {
                    var registration = container._registrations.FirstOrDefault(r => r.Type == type && r.Name == (name ?? string.Empty));
                    if (registration != null)
                    {
                        return registration;
                    }
                }
            }

            return null;
        }

        private static Type EnumerableElementType(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>) ? type.GetGenericArguments()[0] : null;
        }

        private ConstructorInfo FindConstructor(Type type)
        {
            if (type.IsAbstract || type.IsInterface || type.IsValueType || type == typeof(string) || type.ContainsGenericParameters)
            {
                return null;
            }

            return type.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => CanResolve(p.ParameterType)));
        }

        private object Construct(Type type)
        {
            var constructor = FindConstructor(type) ?? throw new TinyIoCResolutionException(type);
            try
            {
                return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
            }
            catch (TargetInvocationException ex)
            {
                throw new TinyIoCResolutionException(type, ex.InnerException);
            }
        }

        internal sealed class Registration
        {
            public Registration(Type type, string name)
            {
                Type = type;
                Name = name ?? string.Empty;
                IsSingleton = type.IsInterface || type.IsAbstract;
            }

            public Type Type { get; }
            public string Name { get; }
            public Type Implementation { get; set; }
            public Func<TinyIoCContainer, NamedParameterOverloads, object> Factory { get; set; }
            public object Instance { get; set; }
            public bool IsInstance { get; set; }
            public bool IsSingleton { get; set; }

            public object GetObject(TinyIoCContainer container)
            {
                if (IsInstance)
                {
                    return Instance;
                }

                if (Factory != null)
                {
                    return Factory(container, new NamedParameterOverloads());
                }

                if (!IsSingleton)
                {
                    return container.Construct(Implementation);
                }

                lock (this)
                {
                    return Instance ?? (Instance = container.Construct(Implementation));
                }
            }
        }

        public sealed class RegisterOptions
        {
            private readonly Registration _registration;

            internal RegisterOptions(Registration registration)
            {
                _registration = registration;
            }

            public RegisterOptions AsSingleton()
            {
                return SetLifetime(true);
            }

            public RegisterOptions AsMultiInstance()
            {
                return SetLifetime(false);
            }

            private RegisterOptions SetLifetime(bool singleton)
            {
                if (_registration.Implementation == null)
                {
                    throw new InvalidOperationException("Only type registrations can change their lifetime.");
                }

                _registration.IsSingleton = singleton;
                return this;
            }
        }

        public sealed class MultiRegisterOptions
        {
            private readonly IReadOnlyList<RegisterOptions> _options;

            internal MultiRegisterOptions(IReadOnlyList<RegisterOptions> options)
            {
                _options = options;
            }

            public MultiRegisterOptions AsSingleton()
            {
                foreach (var option in _options)
                {
                    option.AsSingleton();
                }

                return this;
            }

            public MultiRegisterOptions AsMultiInstance()
            {
                foreach (var option in _options)
                {
                    option.AsMultiInstance();
                }

                return this;
            }
        }
    }
}
