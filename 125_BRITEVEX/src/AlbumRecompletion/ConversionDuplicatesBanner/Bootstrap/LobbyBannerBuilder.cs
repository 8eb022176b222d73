/*
 * Builds a lobby banner presentation for one banner context. A PresentationBuilder on the parent
 * scope configures a child container through LobbyBannerConfiguration.ConfigureBuilder with the
 * given context, then resolves the root presenter.
 */
using Autofac;
using BRITEVEX.AlbumRecompletion.API.LobbyBanner;
using BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Root.Presenter;
using BRITEVEX.Viper;
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Bootstrap
{
    internal class LobbyBannerBuilder : ILobbyBannerBuilder
    {
        private readonly ILifetimeScope _parentScope;
        private readonly TaskScheduler _scheduler;

        public LobbyBannerBuilder(ILifetimeScope parentScope)
        {
            _parentScope = parentScope;
            // Captures whichever scheduler is current when this builder is constructed, not the
            // thread environment's scheduler used by AlbumRecompletionBuilder.
            _scheduler = TaskScheduler.Current;
        }

        public PresentationRoot Build(ILobbyBannerContext context)
        {
            return new PresentationBuilder(_parentScope, _scheduler)
                .SetConfiguration(b => LobbyBannerConfiguration.ConfigureBuilder(b, context))
                .Build<LobbyBannerRootPresenter>();                
        }
    }
}
