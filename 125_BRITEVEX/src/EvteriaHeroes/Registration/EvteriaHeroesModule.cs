/*
 * Registers the feature with Autofac in two layers. SlotoHeroesModule registers the starter as an
 * IFeatureModuleStartable, along with the bootstrapper type. Through its base class, the starter
 * ties the bootstrapper and the root controller to the SlotoHeroes game feature. The bootstrapper
 * registers against a scope tag it is given: controllers and views are externally owned, while the
 * API and the service are shared once per matching lifetime scope.
 */
using System.Collections.Generic;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoHeroes.API;
using BRITEVEX.SlotoHeroes.Controller;
using BRITEVEX.SlotoHeroes.View;
using BRITEVEX.SlotoHeroes.Service;
using Monosyne.Threading;

namespace BRITEVEX.SlotoHeroes.Registration
{
    public class SlotoHeroesBootstrapper : IRestartableModuleBootstrapper
    {
        public void Register(string scope, ContainerBuilder builder)
        {
            // With ExternallyOwned, Autofac does not dispose these instances when the scope ends.
            // Whoever resolves them is responsible for disposing them.
            builder.RegisterType<SlotoHeroesRootController>()
                .ExternallyOwned();
            
            builder.RegisterType<SlotoHeroesLobbyFlowController>()
                .ExternallyOwned();

            builder.RegisterType<SlotoHeroesMachineFlowController>()
                .ExternallyOwned();
            
            builder.RegisterType<SlotoHeroesRewardController>()
                .ExternallyOwned();
            
            // One instance is shared inside the lifetime scope tagged with scope and its child
            // scopes. Resolving it outside such a scope throws.
            builder.RegisterType<SlotoHeroesApi>()
                .As<ISlotoHeroesApi>()
                .InstancePerMatchingLifetimeScope(scope);
            
            // The service subscribes to messaging in its constructor, so sharing it per scope
            // means one set of subscriptions per scope.
            builder.RegisterType<SlotoHeroesService>()
                .As<ISlotoHeroesService>()
                .InstancePerMatchingLifetimeScope(scope);

            builder.RegisterType<SlotoHeroesWidgetView>()
                .ExternallyOwned();
            
            builder.RegisterType<SlotoHeroesWidgetActivationController>()
                .ExternallyOwned();
            
            builder.RegisterType<SlotoHeroesWidgetController>()
                .ExternallyOwned();
        }
    }
    
    public class SlotoHeroesModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SlotoHeroesStarter>()
                .As<IFeatureModuleStartable>();

            builder.RegisterType<SlotoHeroesBootstrapper>();
        }
    }

    public class SlotoHeroesStarter : RestartableFeatureModuleStarterBase<SlotoHeroesBootstrapper, SlotoHeroesRootController>
    {  
        public override IEnumerable<GameFeatureString> FeaturesString
        {
            get
            {
                // The starter reacts only to the SlotoHeroes feature flag.
                return new[] { GameFeatureString.SlotoHeroes };
            }
        }
        
        /// <summary>
        /// Evaluates to "SlotoHeroesModule".
        /// </summary>
        protected override string FeatureName => nameof(SlotoHeroesModule);

        public SlotoHeroesStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment, ILifetimeScope parentScope)
        : base(modulesOrchestrator, threadEnvironment, parentScope)
        { }
    }
}
