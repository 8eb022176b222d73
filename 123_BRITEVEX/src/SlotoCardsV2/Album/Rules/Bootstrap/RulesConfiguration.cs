/*
 * Registers the rules screen's presenter, interactor, paginator, storage and view with Autofac.
 * The view is built through ViewUtilities from the container, and the separate view registration
 * marks it externally owned, so the container does not dispose it.
 */
using Autofac;
using BRITEVEX.SlotoCardsV2.Album.Rules.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Rules.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Rules.Storage;
using BRITEVEX.SlotoCardsV2.Album.Rules.View;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.Rules.Bootstrap
{
    public static class RulesConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<RulesPresenter>();
            builder.RegisterType<RulesInteractor>()
                .As<IRulesInteractor>();
            builder.RegisterType<RulesPaginator>()
                .As<IRulesPaginator>();
            // One storage instance per lifetime scope, shared by the reader and mutator
            // services.
            builder
                .RegisterType<RulesStorage>()
                .As<IRulesStorage>()
                .As<IRulesStorageMutator>()
                .InstancePerLifetimeScope();
            // A factory delegate is used instead of a plain type registration, so each resolve of
            // the view interface goes through ViewUtilities.CreateView.
            builder.Register(c => ViewUtilities.CreateView<SlotoCardsRulesView>(c))
                .As<ISlotoCardsRulesView>();
        }

        public static void ConfigureViews(ContainerBuilder builder)
        {
            builder.RegisterType<SlotoCardsRulesView>()
                .ExternallyOwned();
        }
    }
}
