using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BRITEVEX.AutofacExtensions;
using XLog;

namespace BRITEVEX.Arena.Bootstrap
{
    /// <summary>
    /// Finds the modules of every part in the program: each IModuleBootstrapper and Autofac module that
    /// can be made without arguments. Modules that need the running platform (the activity, the game)
    /// are made by the platform's bootstrapper instead.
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
            _modules = typeof(ModulesBootstrapper).Assembly.GetTypes()
                .Where(IsModule)
                .Where(t => t.GetConstructor(Type.EmptyTypes) != null)
                .OrderBy(t => t.FullName, StringComparer.Ordinal)
                .Select(Activator.CreateInstance)
                .ToList();
            Log.Info($"Found {_modules.Count} modules (stand mode: {_standMode})");
        }

        internal static bool IsModule(Type type) =>
            type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters &&
            (typeof(IModuleBootstrapper).IsAssignableFrom(type) || typeof(Autofac.Core.IModule).IsAssignableFrom(type));
    }
}
