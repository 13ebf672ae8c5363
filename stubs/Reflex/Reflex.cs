// Stand-in for the Reflex dependency-injection library: installers fill a ContainerBuilder; a built
// Container creates each singleton once through its factory on first resolve, fills its [Inject]
// members, falls back on its parent for what it lacks, and disposes the IDisposable singletons it made.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Reflex.Attributes;
using Reflex.Injectors;
using UnityEngine.SceneManagement;

namespace Reflex.Core
{
    public interface IInstaller
    {
        void InstallBindings(ContainerBuilder containerBuilder);
    }

    internal class Registration
    {
        public Func<Container, object> Factory;
        public object Instance;
    }

    public class ContainerBuilder
    {
        internal readonly List<(Registration Registration, Type[] Contracts)> Registrations = new();
        internal Container Parent;

        public ContainerBuilder SetParent(Container parent)
        {
            Parent = parent;
            return this;
        }

        public ContainerBuilder AddSingleton<T>(Func<Container, T> factory, params Type[] contracts)
        {
            Registrations.Add((new Registration { Factory = c => factory(c) }, Contracts(typeof(T), contracts)));
            return this;
        }

        internal static Type[] Contracts(Type own, Type[] contracts)
        {
            contracts = contracts == null || contracts.Length == 0 ? new[] { own } : contracts;
            var wrong = contracts.FirstOrDefault(c => !c.IsAssignableFrom(own) && own != typeof(object));
            if (wrong != null)
                throw new ArgumentException($"{own.Name} is not assignable to the contract {wrong.Name}");
            return contracts;
        }

        public Container Build() => new(Parent, Registrations);
    }

    public class Container : IDisposable
    {
        readonly Dictionary<Type, Registration> _contracts = new();
        readonly List<object> _made = new();

        internal Container(Container parent, IEnumerable<(Registration Registration, Type[] Contracts)> registrations)
        {
            Parent = parent;
            foreach (var (registration, contracts) in registrations)
                foreach (var contract in contracts)
                    _contracts[contract] = registration;
        }

        public Container Parent { get; }
        /// <summary>The scene a scene container belongs to.</summary>
        public Scene Scene { get; set; }

        public T Resolve<T>() => (T)Resolve(typeof(T));

        public object Resolve(Type contract)
        {
            if (contract == typeof(Container))
                return this;
            // A contract bound nowhere up the parent chain throws KeyNotFoundException in this
            // stub, whereas Reflex throws an exception type of its own.
            if (!_contracts.TryGetValue(contract, out var registration))
                return Parent != null ? Parent.Resolve(contract)
                    : throw new KeyNotFoundException($"Nothing is bound to {contract.FullName}");
            if (registration.Instance == null)
            {
                registration.Instance = registration.Factory(this);
                _made.Add(registration.Instance);
                AttributeInjector.Inject(registration.Instance, this);
            }
            return registration.Instance;
        }

        public Container AddSingleton(object instance, params Type[] contracts)
        {
            foreach (var contract in ContainerBuilder.Contracts(instance.GetType(), contracts))
                _contracts[contract] = new Registration { Instance = instance };
            return this;
        }

        public void Dispose()
        {
            foreach (var disposable in _made.OfType<IDisposable>().Reverse())
                disposable.Dispose();
            _made.Clear();
        }
    }
}

namespace Reflex.Attributes
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
    public class InjectAttribute : Attribute
    {
    }
}

namespace Reflex.Injectors
{
    using Core;

    public static class AttributeInjector
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>Fills the [Inject] fields, properties and methods of an existing object.</summary>
        public static void Inject(object obj, Container container)
        {
            for (var type = obj.GetType(); type != null; type = type.BaseType)
                foreach (var member in type.GetMembers(All).Where(m => m.IsDefined(typeof(InjectAttribute))))
                    switch (member)
                    {
                        case FieldInfo field:
                            field.SetValue(obj, container.Resolve(field.FieldType));
                            break;
                        case PropertyInfo property:
                            property.SetValue(obj, container.Resolve(property.PropertyType));
                            break;
                        case MethodInfo method:
                            method.Invoke(obj, method.GetParameters().Select(p => container.Resolve(p.ParameterType)).ToArray());
                            break;
                    }
        }
    }
}
