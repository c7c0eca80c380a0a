// Stands in for MvvmCross 5's MvvmCross.Platform.Mvx: the IoC container (singletons, lazy singletons,
// types built by constructor injection) and Mvx.Trace.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Platform
{
    public static class Mvx
    {
        private static readonly object Sync = new object();
        private static readonly Dictionary<Type, Func<object>> Registrations = new Dictionary<Type, Func<object>>();

        public static void RegisterSingleton<TInterface>(TInterface service)
        {
            lock (Sync) Registrations[typeof(TInterface)] = () => service;
        }

        /// <summary>Lazy: the factory runs on the first Resolve, once.</summary>
        public static void RegisterSingleton<TInterface>(Func<TInterface> serviceConstructor)
        {
            var lazy = new Lazy<TInterface>(serviceConstructor);
            lock (Sync) Registrations[typeof(TInterface)] = () => lazy.Value;
        }

        /// <summary>A new TType, built by constructor injection, on every Resolve.</summary>
        public static void RegisterType<TInterface, TType>() where TType : class, TInterface
        {
            lock (Sync) Registrations[typeof(TInterface)] = () => IocConstruct(typeof(TType));
        }

        public static T Resolve<T>() => (T)Resolve(typeof(T));

        public static object Resolve(Type type)
        {
            Func<object> factory;
            lock (Sync)
            {
                if (!Registrations.TryGetValue(type, out factory))
                    throw new InvalidOperationException("Mvx: no registration for " + type.FullName);
            }
            return factory();
        }

        public static bool CanResolve<T>() => CanResolve(typeof(T));

        public static bool CanResolve(Type type)
        {
            lock (Sync) return Registrations.ContainsKey(type);
        }

        /// <summary>
        /// Builds <paramref name="type"/> with the public constructor (most parameters first) whose
        /// parameters are all registered, resolving each of them.
        /// </summary>
        public static object IocConstruct(Type type)
        {
            var ctor = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => CanResolve(p.ParameterType)));
            if (ctor == null)
                throw new InvalidOperationException("Mvx: no constructor of " + type.FullName + " has only registered parameters");
            return ctor.Invoke(ctor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
        }

        public static T IocConstruct<T>() => (T)IocConstruct(typeof(T));

        /// <summary>Empties the container, for a new app start in the same process.</summary>
        public static void Reset()
        {
            lock (Sync) Registrations.Clear();
        }

        /// <summary>Goes to the registered IMvxTrace (the app's CreateDebugTrace), else to stdout.</summary>
        public static void Trace(string format, params object[] args)
        {
            if (CanResolve<IMvxTrace>())
            {
                Resolve<IMvxTrace>().Trace(MvxTraceLevel.Diagnostic, "mvx", format, args);
                return;
            }
            string text = format;
            if (args != null && args.Length > 0)
            {
                try { text = string.Format(format, args); }
                catch (FormatException) { text = format + " " + string.Join(" ", args); }
            }
            Console.WriteLine("[mvx] " + text);
        }
    }
}
