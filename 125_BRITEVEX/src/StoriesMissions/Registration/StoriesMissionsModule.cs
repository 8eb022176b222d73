/*
 * Registers the stories missions feature with Autofac. The starter is a single feature-module
 * startable. Controllers, presenters and the panel view are externally owned, so the container
 * never disposes them. The assets provider is registered behind its interface and the progress
 * provider as itself, and two scene providers are keyed by integer ids that the scene activator
 * resolves on demand.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.StoriesMissions.Controller;
using BRITEVEX.StoriesMissions.Presenter;
using BRITEVEX.StoriesMissions.Provider.Assets;
using BRITEVEX.StoriesMissions.Provider.Progress;
using BRITEVEX.StoriesMissions.SceneProvider;
using BRITEVEX.StoriesMissions.View;

namespace BRITEVEX.StoriesMissions.Registration
{
    public class StoriesMissionsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<StoriesMissionsModuleStarter>().As<BRITEVEX.Orchestrator.Registration.IFeatureModuleStartable>().ExternallyOwned().SingleInstance();
            builder.RegisterType<StoriesMissionsRootController>().ExternallyOwned();
            builder.RegisterType<StoriesMissionViewModelMonitorController>().ExternallyOwned();
            builder.RegisterType<StoriesMissionPanelController>().ExternallyOwned();

            builder.RegisterType<StoriesMissionPresentersFacade>().ExternallyOwned();
            builder.RegisterType<StoriesMissionPanelPresenter>().ExternallyOwned();
            builder.RegisterType<StoriesMissionPanelProgressPresenter>().ExternallyOwned();
            builder.RegisterType<StoriesMissionCharacterPresenter>().ExternallyOwned();
            builder.RegisterType<StoriesMissionAssetsProvider>().As<IStoriesMissionAssetsProvider>();
            builder.RegisterType<StoriesMissionProgressProvider>();

            builder.Register(c =>
            {
                // The context handed to a registration lambda cannot be used after the lambda
                // returns, so a resolved IComponentContext is captured for the activator's later
                // lookups.
                var context = c.Resolve<IComponentContext>();
                // A key with no keyed registration makes ResolveKeyed throw; only 503 and 516 are
                // registered below.
                return new StoriesMissionsSceneActivator(provider => context.ResolveKeyed<IStoriesMissionsSceneProvider>(provider));
            });

            // Each provider pairs a scene tag with a resource index.
            builder.Register(r => new StoriesMissionsSceneProvider("story_panel", 0))
                .Keyed<IStoriesMissionsSceneProvider>(503);
            builder.Register(r => new StoriesMissionsSceneProvider("mystery_story_panel", 1))
                .Keyed<IStoriesMissionsSceneProvider>(516);

            RegisterViews(builder);
        }

        private static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<StoriesMissionProgressPanel>().ExternallyOwned();
        }
    }
}
