/*
 * Builds a fresh presentation for each item received popup. Each one gets its own Autofac scope
 * from the parent scope and runs its tasks on the thread environment's scheduler. Each Build
 * registers the given context as an instance, along with the root presenter, the popup and collect
 * reward presenters, three interactors and the popup view, and then builds the root presenter.
 */
using Autofac;
using Monosyne.Threading;
using BRITEVEX.ClansMascot.ShowItemReceived.Context;
using BRITEVEX.ClansMascot.ShowItemReceived.Interactor;
using BRITEVEX.ClansMascot.ShowItemReceived.Presenter;
using BRITEVEX.ClansMascot.ShowItemReceived.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.Bootstrap;

namespace BRITEVEX.ClansMascot.ShowItemReceived.Bootstrap
{
    internal class MascotShowItemReceivedBuilder : IMascotShowItemReceivedBuilder
    {
        private readonly ILifetimeScope _parentScope;
        private readonly IScopedUiFactoryConfiguration _scopedUiFactoryConfiguration;
        private readonly System.Threading.Tasks.TaskScheduler _scheduler;

        public MascotShowItemReceivedBuilder(ILifetimeScope parentScope, IThreadEnvironment threadEnvironment,
                                             IScopedUiFactoryConfiguration scopedUiFactoryConfiguration)
        {
            _parentScope = parentScope;
            _scopedUiFactoryConfiguration = scopedUiFactoryConfiguration;
            // The scheduler is read once here and reused for every presentation built.
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRoot Build(IMascotShowItemReceivedContext itemReceivedContext)
        {
            return new PresentationBuilder(_parentScope, _scheduler)
                .SetConfiguration(b => Configuration(b, itemReceivedContext))
                .Build<MascotShowItemReceivedRootPresenter>();
        }

        private void Configuration(ContainerBuilder builder, IMascotShowItemReceivedContext itemReceivedContext)
        {
            // Shared UI factory registrations are applied first, before the feature's own types.
            _scopedUiFactoryConfiguration.ConfigureBuilder(builder);

            // Externally owned, so the per-popup scope does not dispose the context it was given.
            builder.RegisterInstance(itemReceivedContext).As<IMascotShowItemReceivedContext>().ExternallyOwned();

            builder.RegisterType<MascotShowItemReceivedRootPresenter>();

            builder.RegisterType<MascotShowItemReceivedAssetsInteractor>().As<IMascotShowItemReceivedAssetsInteractor>();
            builder.RegisterType<MascotSkuIconsInteractor>().As<IMascotSkuIconsInteractor>();
            builder.RegisterType<MascotItemReceivedCollectRewardInteractor>().As<IMascotItemReceivedCollectRewardInteractor>();

            builder.RegisterType<MascotItemReceivedCollectRewardPresenter>();
            builder.RegisterType<MascotShowItemReceivedPopupPresenter>();

            // The view is externally owned too, which leaves its disposal outside the container.
            builder.RegisterType<MascotShowItemReceivedPopupView>().ExternallyOwned();
        }
    }
}
