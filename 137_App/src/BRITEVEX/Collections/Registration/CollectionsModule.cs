using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Collections.Api.Api;
using BRITEVEX.Collections.Service;

namespace BRITEVEX.Collections.Registration
{
    /// <summary>
    /// The collections feature's module, which 125's ModulesRegistratorCommand names and no part holds: 043's
    /// server calls, one ICollectionApi per signed-in session (the "Authenticated" scope, where the game
    /// session is), and the collections logic over them (ICollectionsService) in the same scope.
    /// </summary>
    public class CollectionsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CollectionApi>().As<ICollectionApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<CollectionsService>().As<ICollectionsService>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
