/*
 * Builds one XP-received popup presentation per call. Build creates a PresentationBuilder over the
 * parent Autofac scope and the thread environment's task scheduler, and registers the popup's
 * graph in Configuration. It then builds with MascotShowXpReceivedRootPresenter as the root.
 * Because each call registers its own context instance, the presenters and the info interactor in
 * that scope see the title, amount and clan id of that one message.
 */
using Autofac;
using Monosyne.Threading;
using BRITEVEX.Viper.Extensions.Bootstrap;
using System.Threading.Tasks;
using BRITEVEX.Viper;
using BRITEVEX.ClansMascot.ShowXPReceived.Context;
using BRITEVEX.ClansMascot.ShowXPReceived.Interactor;
using BRITEVEX.ClansMascot.ShowXPReceived.Presenter;
using BRITEVEX.ClansMascot.ShowXPReceived.View;

namespace BRITEVEX.ClansMascot.ShowXPReceived.Bootstrap
{
    public class MascotShowXpReceivedBuilder : IMascotShowXpReceivedBuilder
    {
        private readonly ILifetimeScope _parentScope;
        private readonly TaskScheduler _scheduler;
        private readonly IScopedUiFactoryConfiguration _scopedUiFactoryConfiguration;


        public MascotShowXpReceivedBuilder(
            ILifetimeScope parentScope,
            IThreadEnvironment threadEnvironment,
            IScopedUiFactoryConfiguration scopedUiFactoryConfiguration)
        {
            _parentScope = parentScope;
            _scopedUiFactoryConfiguration = scopedUiFactoryConfiguration;
            // The scheduler is read once here, and every presentation this builder makes shares
            // it.
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRoot Build(IMascotShowXpReceivedContext context)
        {
            return new PresentationBuilder(_parentScope, _scheduler)
                .SetConfiguration(builder => Configuration(builder, context))
                .Build<MascotShowXpReceivedRootPresenter>();
        }

        private void Configuration(ContainerBuilder builder, IMascotShowXpReceivedContext context)
        {
            // The shared UI factory registrations go in first, and the popup types below are added
            // on top of them.
            _scopedUiFactoryConfiguration.ConfigureBuilder(builder);

            // ExternallyOwned keeps Autofac from disposing the context when the scope ends. The
            // caller that created it keeps ownership.
            builder.RegisterInstance(context).As<IMascotShowXpReceivedContext>().ExternallyOwned();
            builder.RegisterType<MascotShowXpReceivedRootPresenter>();

            builder.RegisterType<MascotShowXpReceivedAssetsInteractor>().As<IMascotShowXpReceivedAssetsInteractor>();
            builder.RegisterType<MascotShowXpReceivedInfoInteractor>().As<IMascotShowXpReceivedInfoInteractor>();

            builder.RegisterType<MascotShowXpReceivedPopupPresenter>();
            // The container will not dispose the view. MascotShowXpReceivedPopupPresenter disposes
            // it in its OnDispose.
            builder.RegisterType<MascotShowXpReceivedPopupView>().ExternallyOwned();
        }
    }
}
