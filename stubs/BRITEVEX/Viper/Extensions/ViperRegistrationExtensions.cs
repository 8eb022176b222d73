// Stand-in for the framework's presentation registration helper (BRITEVEX.Viper.Extensions): InScopeOf(presenter types)
// makes one instance per presenter of those types (a presenter's scope is tagged with its type, see PresenterBase). A
// service registered InScopeOf several presenters (a win view and a milestone win view both as their events interface)
// resolves, in a presenter's scope, to the registration InScopeOf that presenter, whichever one is the default elsewhere.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Builder;
using Autofac.Core;

namespace BRITEVEX.Viper.Extensions
{
    public static class ViperRegistrationExtensions
    {
        private const string ScopeKey = "Viper.InScopeOf";

        /// <summary>Per presenter type: the services registered InScopeOf it.</summary>
        private static readonly ConcurrentDictionary<Type, ConcurrentDictionary<Autofac.Core.Service, bool>> ScopedServices =
            new ConcurrentDictionary<Type, ConcurrentDictionary<Autofac.Core.Service, bool>>();

        public static IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> InScopeOf<TLimit, TActivatorData, TRegistrationStyle>(
            this IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> registration, params Type[] presenterTypes) =>
            Scoped(registration, presenterTypes);

        /// <summary>The form that names the registered type (a view made by a delegate) and its presenters' types.</summary>
        public static IRegistrationBuilder<TLimit, SimpleActivatorData, SingleRegistrationStyle> InScopeOf<TLimit>(
            this IRegistrationBuilder<TLimit, SimpleActivatorData, SingleRegistrationStyle> registration, params Type[] presenterTypes) =>
            Scoped(registration, presenterTypes);
    

        /// <summary>The form that names the presenter type alone: one instance per presenter of that type.</summary>
        public static IRegistrationBuilder<object, SimpleActivatorData, SingleRegistrationStyle> InScopeOf<TPresenter>(
            this IRegistrationBuilder<object, SimpleActivatorData, SingleRegistrationStyle> registration) =>
            Scoped(registration, typeof(TPresenter));

        private static IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> Scoped<TLimit, TActivatorData, TRegistrationStyle>(
            IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> registration, params Type[] presenterTypes)
        {
            foreach (var presenterType in presenterTypes)
            foreach (var service in registration.RegistrationData.Services)
                ScopedServices.GetOrAdd(presenterType, _ => new ConcurrentDictionary<Autofac.Core.Service, bool>())[service] = true;
            return registration.InstancePerMatchingLifetimeScope(presenterTypes.Cast<object>().ToArray()).WithMetadata(ScopeKey, presenterTypes);
        }

        /// <summary>For a presenter's scope made below the scope: the registrations that point its services registered
        /// InScopeOf that presenter at those registrations where another one is their default (null when none).</summary>
        internal static Action<ContainerBuilder> OwnRegistrations(ILifetimeScope scope, Type presenterType)
        {
            if (!ScopedServices.TryGetValue(presenterType, out var services))
                return null;
            var own = new List<(Autofac.Core.Service Service, IComponentRegistration Registration)>();
            foreach (var service in services.Keys)
            {
                if (!scope.ComponentRegistry.TryGetRegistration(service, out var shown) || InScopeOf(shown, presenterType))
                    continue;
                var registration = scope.ComponentRegistry.RegistrationsFor(service).LastOrDefault(r => InScopeOf(r, presenterType));
                if (registration != null)
                    own.Add((service, registration));
            }
            if (own.Count == 0)
                return null;
            return builder =>
            {
                foreach (var (service, registration) in own)
                    builder.RegisterComponent(RegistrationBuilder.CreateRegistration(RegistrationBuilder
                        .ForDelegate(registration.Activator.LimitType, (c, p) => c.ResolveComponent(registration, p))
                        .As(service).ExternallyOwned()));
            };
        }

        private static bool InScopeOf(IComponentRegistration registration, Type presenterType) =>
            registration.Metadata.TryGetValue(ScopeKey, out var value) && value is Type[] types && Array.IndexOf(types, presenterType) >= 0;
    }
}
