// Part of the restartable feature module starter stand-in (RestartableFeatureModuleStarterBase): offers the services
// that a feature's bootstrapper registered in the feature's own scope to the scope it was begun under, each made in the
// feature's scope, so the program's parts that look them up there (the wall's trade item, status, icon and ask
// providers) find the feature's. Scopes begun under the feature's scope see its registrations once, as their own.
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Builder;
using Autofac.Core;
using Autofac.Core.Activators.Delegate;

namespace BRITEVEX.Orchestrator.Registration
{
    internal class FeatureScopeRegistrationSource : IRegistrationSource
    {
        private readonly ILifetimeScope _featureScope;
        private readonly IReadOnlyList<IComponentRegistration> _registrations;

        public FeatureScopeRegistrationSource(ILifetimeScope featureScope, IReadOnlyList<IComponentRegistration> registrations)
        {
            _featureScope = featureScope;
            _registrations = registrations;
        }

        public bool IsAdapterForIndividualComponents => false;

        public IEnumerable<IComponentRegistration> RegistrationsFor(Autofac.Core.Service service, Func<Autofac.Core.Service, IEnumerable<IComponentRegistration>> registrationAccessor)
        {
            if (!(service is IServiceWithType))
                return Enumerable.Empty<IComponentRegistration>();
            // The feature's registration is the target, so the feature's own scope, which has it already, does not take it twice.
            return _registrations.Where(r => r.Services.Contains(service)).Select(r => (IComponentRegistration)RegistrationBuilder.CreateRegistration(
                Guid.NewGuid(), new RegistrationData(service) { Ownership = InstanceOwnership.ExternallyOwned },
                new DelegateActivator(r.Activator.LimitType, (c, p) => _featureScope.ResolveComponent(r, p)), new[] { service }, r)).ToList();
        }
    }
}
