/*
 * Builds an Autofac container by convention. Initialize first gathers assemblies with a
 * breadth-first walk of references that starts from the caller's names, the executing assembly and
 * this framework assembly, skipping runtime assemblies. It then keeps only the assemblies that
 * hold a concrete IDependencyRegistrar class. Types in those assemblies are registered in one of
 * three ways, chosen by their marker interfaces, and the logger is added. The caller's callback
 * runs last, so its registrations override the earlier ones. The built container is wrapped in a
 * private IContainerManager that can only resolve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autofac;
using JALBERIO.Framework.Core.Contracts.Meta;

namespace JALBERIO.Framework.Core.IoC
{
    /// <summary>
    /// Builds the application's Autofac container by convention over every assembly that holds
    /// an IDependencyRegistrar, then applies the caller's registrations last so they win.
    /// </summary>
    public static class ContainerManager
    {
        public static IContainerManager Initialize(string applicationName, Assembly executingAssembly, ILogger logger,
            AssemblyName[] referencedAssemblies, Action<ContainerBuilder> register)
        {
            var assemblies = LoadAssemblies(executingAssembly, referencedAssemblies, logger);
            // An assembly counts only when it holds a non-abstract class that implements
            // IDependencyRegistrar. Other assemblies are loaded but add no registrations.
            var scanned = assemblies.Where(HasRegistrar).ToArray();

            var builder = new ContainerBuilder();
            // These types resolve as their own class, with a new instance each time. A type that
            // carries both markers is left to the singleton rule below.
            builder.RegisterAssemblyTypes(scanned)
                .Where(t => typeof(ISelfRegistration).IsAssignableFrom(t) && !typeof(ISingletonRegistration).IsAssignableFrom(t))
                .AsSelf();
            // These types share one instance, registered under their own class and under every
            // interface they implement.
            builder.RegisterAssemblyTypes(scanned)
                .Where(t => typeof(ISingletonRegistration).IsAssignableFrom(t))
                .AsSelf()
                .AsImplementedInterfaces()
                .SingleInstance();
            // Every remaining type, except attributes and exceptions, is registered under its
            // implemented interfaces, with a new instance for each resolve.
            builder.RegisterAssemblyTypes(scanned)
                .Where(t => !typeof(ISelfRegistration).IsAssignableFrom(t) && !typeof(ISingletonRegistration).IsAssignableFrom(t)
                    && !typeof(Attribute).IsAssignableFrom(t) && !typeof(Exception).IsAssignableFrom(t))
                .AsImplementedInterfaces();
            if (logger != null)
            {
                // This is registered before the callback, so the callback can replace it with
                // another ILogger.
                builder.RegisterInstance(logger).As<ILogger>();
            }

            // Autofac lets the last registration of a service win, so anything added here
            // overrides the convention registrations above.
            register?.Invoke(builder);

            logger?.Info($"{applicationName}: container built over {string.Join(", ", scanned.Select(a => a.GetName().Name))}");
            return new AutofacContainerManager(builder.Build());
        }

        /// <summary>
        /// The executing assembly, this framework and everything they reference, transitively,
        /// apart from the runtime's own assemblies.
        /// </summary>
        private static List<Assembly> LoadAssemblies(Assembly executingAssembly, AssemblyName[] referencedAssemblies, ILogger logger)
        {
            var result = new List<Assembly>();
            // Names are compared case-insensitively, so an assembly is loaded at most once: the
            // first occurrence reached by the walk is the one used.
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // The caller's names are queued ahead of the references of the two assemblies below,
            // so they are tried first. A null array counts as none.
            var pending = new Queue<AssemblyName>(referencedAssemblies ?? new AssemblyName[0]);
            foreach (var own in new[] { executingAssembly, typeof(ContainerManager).Assembly })
            {
                // A null executing assembly is skipped. When the executing assembly is this
                // framework assembly itself, the second pass finds its name already seen and adds
                // nothing.
                if (own != null && seen.Add(own.GetName().Name))
                {
                    result.Add(own);
                    foreach (var name in own.GetReferencedAssemblies())
                    {
                        pending.Enqueue(name);
                    }
                }
            }

            while (pending.Count > 0)
            {
                var name = pending.Dequeue();
                // Runtime assemblies are neither loaded nor walked, which prunes the graph. They
                // never enter seen because this check comes first.
                if (IsRuntimeAssembly(name.Name) || !seen.Add(name.Name))
                {
                    continue;
                }

                try
                {
                    // When a load fails, the failure is logged and that assembly's references are
                    // not walked. Its name is already in seen, so it is not tried again.
                    var assembly = Assembly.Load(name);
                    result.Add(assembly);
                    foreach (var reference in assembly.GetReferencedAssemblies())
                    {
                        pending.Enqueue(reference);
                    }
                }
                catch (Exception ex)
                {
                    logger?.Warn($"Assembly {name.Name} could not be loaded: {ex.Message}");
                }
            }

            return result;
        }

        private static bool IsRuntimeAssembly(string name)
        {
            // The match is ordinal and case-sensitive. "System" needs no dot, so System.Runtime is
            // skipped, and so is any other name that begins with System. "Microsoft." needs the
            // dot. A name such as "system.foo" is not skipped.
            return name.StartsWith("System", StringComparison.Ordinal) || name.StartsWith("Microsoft.", StringComparison.Ordinal)
                || name == "netstandard" || name == "mscorlib";
        }

        private static bool HasRegistrar(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // When some types fail to load, the ones that did load are still checked, so a
                // partly loadable assembly can still qualify.
                types = ex.Types.Where(t => t != null).ToArray();
            }

            return types.Any(t => t.IsClass && !t.IsAbstract && typeof(IDependencyRegistrar).IsAssignableFrom(t));
        }

        /// <summary>
        /// Resolve goes straight to Autofac, which throws when T was never registered.
        /// </summary>
        private sealed class AutofacContainerManager : IContainerManager
        {
            private readonly ILifetimeScope _container;

            public AutofacContainerManager(ILifetimeScope container)
            {
                _container = container;
            }

            public T Resolve<T>() where T : class
            {
                return _container.Resolve<T>();
            }
        }
    }
}
