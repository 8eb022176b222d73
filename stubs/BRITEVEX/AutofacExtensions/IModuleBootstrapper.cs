// Stand-in for the framework's Autofac extensions (BRITEVEX.AutofacExtensions): a part's module contract,
// nesting modules, registration chosen by a condition, and hooks on components registered later.
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Builder;
using Autofac.Core;

namespace BRITEVEX.AutofacExtensions
{
    public interface IModuleBootstrapper
    {
        void Register(ContainerBuilder builder);
    }

    public static class ContainerBuilderExtensions
    {
        private const string ComposedModulesKey = "BRITEVEX.AutofacExtensions.ComposedModules";

        /// <summary>Registers a nested module's components in the same builder, and notes the module's type there.</summary>
        public static void RegisterModule(this ContainerBuilder builder, IModuleBootstrapper module)
        {
            builder.ComposedModules().Add(module.GetType());
            module.Register(builder);
        }

        /// <summary>
        /// Registers an Autofac module nested in another or listed with the parts' modules (ModulesRegistratorCommand), and
        /// notes the module's type there.
        /// </summary>
        public static Autofac.Core.Registration.IModuleRegistrar RegisterModule(this ContainerBuilder builder, Module module)
        {
            builder.ComposedModules().Add(module.GetType());
            return ModuleRegistrationExtensions.RegisterModule(builder, module);
        }

        /// <summary>The types of the modules nested in others on this builder (RegisterModule).</summary>
        public static ISet<Type> ComposedModules(this ContainerBuilder builder)
        {
            if (!builder.Properties.TryGetValue(ComposedModulesKey, out var composed))
            {
                composed = new HashSet<Type>();
                builder.Properties[ComposedModulesKey] = composed;
            }
            return (ISet<Type>)composed;
        }

        /// <summary>
        /// TService resolves to TImplementation while the condition holds and to TStub otherwise; the
        /// condition is read on each resolve, and a condition that cannot be read counts as
        /// defaultValue.
        /// </summary>
        public static IRegistrationBuilder<TService, SimpleActivatorData, SingleRegistrationStyle> RegisterBasedOnCondition<TService, TImplementation, TStub>(
            this ContainerBuilder builder, Func<IComponentContext, bool> condition, bool defaultValue = false)
            where TImplementation : TService
            where TStub : TService
        {
            builder.RegisterType<TImplementation>().AsSelf();
            builder.RegisterType<TStub>().AsSelf();
            return builder.Register(ctx =>
            {
                bool on;
                try { on = condition(ctx); }
                catch (Exception) { on = defaultValue; }
                return on ? (TService)ctx.Resolve<TImplementation>() : ctx.Resolve<TStub>();
            }).As<TService>();
        }

        /// <summary>
        /// Runs the handler whenever a T is activated, for T's registrations already in the container
        /// that the builder updates and for those registered after it.
        /// </summary>
        public static void OnLateRegisteredComponentActivating<T>(this ContainerBuilder builder, Action<IActivatingEventArgs<T>> handler)
        {
            var service = new TypedService(typeof(T));
            void Attach(IComponentRegistration registration)
            {
                if (registration.Services.Contains(service))
                    registration.Activating += (sender, e) => handler(new ActivatingEventArgs<T>(e.Context, e.Component, e.Parameters, (T)e.Instance));
            }

            builder.RegisterCallback(registry =>
            {
                foreach (var registration in registry.RegistrationsFor(service))
                    Attach(registration);
                registry.Registered += (sender, e) => Attach(e.ComponentRegistration);
            });
        }
    }
}
