/*
 * Registers the points-track services in an Autofac container; the generic argument chooses the
 * IDashesApiInfoProvider implementation. The service, additional info provider, validator and
 * state builder get one instance per lifetime scope tagged with scope, so they resolve only inside
 * such a scope. The info provider and DashPointsApi use Autofac's default of a new instance per
 * resolution.
 */
using Autofac;
using BRITEVEX.DashPoints.API.Builder;
using BRITEVEX.DashPoints.API.Service;
using BRITEVEX.DashPoints.API.Service.Provider;
using BRITEVEX.DashPoints.API.Validator;

namespace BRITEVEX.DashPoints.API.Register
{
    public class DashPointsApiBootstrapper<T> where T : IDashesApiInfoProvider
    {
        public static void Register(string scope, ContainerBuilder builder)
        {
            builder.RegisterType<T>()
                .As<IDashesApiInfoProvider>();
            builder.RegisterType<DashPointsService>()
                .As<IDashPointsService>()
                .InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<DashPointsAdditionalInfoProvider>()
                .As<IDashPointsAdditionalInfoProvider>()
                .InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<DashPointsValidator>()
                .As<IDashPointsValidator>()
                .InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<DashPointsStateModelBuilder>()
                .As<IDashPointsStateModelBuilder>()
                .InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<DashPointsApi>()
                .As<IDashPointsApi>();
        }
    }
}
