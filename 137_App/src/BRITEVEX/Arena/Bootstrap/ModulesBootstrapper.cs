using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.ModulesRegistrator;
using BRITEVEX.Shared;
using XLog;

namespace BRITEVEX.Arena.Bootstrap
{
    /// <summary>
    /// Finds the modules of every part in the program: each IModuleBootstrapper and Autofac module that
    /// can be made without arguments. Modules that need the running platform (the activity, the game)
    /// are made by the platform's bootstrapper instead. A module that another found module composes (a
    /// base class it extends, or a module it registers inside its own Register, as 027's Android
    /// composition of the sign-in modules does) is left to that module, so it is registered once and in
    /// the composing module's order. The feature modules that ModulesRegistratorCommand lists are left to it: it
    /// registers them, in its order (BootstrapperBase.Build), and the scan adds only the others.
    /// </summary>
    public class ModulesBootstrapper
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ModulesBootstrapper));

        private readonly bool _standMode;
        private List<object> _modules;

        public ModulesBootstrapper(bool standMode)
        {
            _standMode = standMode;
        }

        public bool IsCompleted => _modules != null;

        public IReadOnlyList<object> Modules => _modules ?? (IReadOnlyList<object>)new object[0];

        public void Initialize()
        {
            if (IsCompleted)
                return;
            var found = typeof(ModulesBootstrapper).Assembly.GetTypes()
                .Where(IsModule)
                .Where(t => t.GetConstructor(Type.EmptyTypes) != null)
                .OrderBy(t => t.FullName, StringComparer.Ordinal)
                .Select(Activator.CreateInstance)
                .ToList();
            var composed = ComposedModules(found);
            var listed = new ContainerBuilder();
            new ModulesRegistratorCommand().RegisterModules(listed, StandMode.FullOffline);
            composed.UnionWith(listed.ComposedModules());
            _modules = found.Where(m => !composed.Contains(m.GetType())).ToList();
            Log.Info($"Found {_modules.Count} modules (stand mode: {_standMode}); registered by the modules that compose them: " +
                string.Join(", ", found.Where(m => composed.Contains(m.GetType())).Select(m => m.GetType().Name)));
        }

        /// <summary>
        /// The types that the modules compose: their base classes, and the modules each registers inside its
        /// Register (a trial registration on a builder of its own shows them).
        /// </summary>
        private static ISet<Type> ComposedModules(IEnumerable<object> modules)
        {
            var composed = new HashSet<Type>();
            foreach (var module in modules)
            {
                for (var baseType = module.GetType().BaseType; baseType != null; baseType = baseType.BaseType)
                {
                    composed.Add(baseType);
                }
                if (module is IModuleBootstrapper bootstrapper)
                {
                    var trial = new ContainerBuilder();
                    bootstrapper.Register(trial);
                    composed.UnionWith(trial.ComposedModules());
                }
            }
            return composed;
        }

        internal static bool IsModule(Type type) =>
            type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters &&
            (typeof(IModuleBootstrapper).IsAssignableFrom(type) || typeof(Autofac.Core.IModule).IsAssignableFrom(type));
    }
}
