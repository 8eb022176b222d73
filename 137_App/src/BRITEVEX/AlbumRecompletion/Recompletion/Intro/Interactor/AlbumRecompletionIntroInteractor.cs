/*
 * Passes the intro screen's two remote image URL requests straight to the recompletion dynamic
 * assets provider. It adds no caching or fallback, so whatever the provider's tasks return or
 * throw reaches the caller unchanged.
 */
using System.Threading.Tasks;
using BRITEVEX.AlbumRecompletion.Recompletion.AssetsProvider;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Intro.Interactor
{
    internal class AlbumRecompletionIntroInteractor : IAlbumRecompletionIntroInteractor
    {
        private readonly IRecompletionDynamicAssetsProvider _assetsProvider;

        public AlbumRecompletionIntroInteractor(IRecompletionDynamicAssetsProvider assetsProvider)
        {
            _assetsProvider = assetsProvider;
        }

        public Task<string> GetIntroContentUrl() => _assetsProvider.GetIntroContentUrl();

        public Task<string> GetIntroTitleUrl() => _assetsProvider.GetIntroTitleUrl();
    }
}
