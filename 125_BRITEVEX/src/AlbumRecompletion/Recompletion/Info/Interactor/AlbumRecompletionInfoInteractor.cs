/*
 * Passes the how-to screen URL request straight to the recompletion assets provider, so the info
 * presenter never deals with asset ids or names.
 */
using System.Threading.Tasks;
using BRITEVEX.AlbumRecompletion.Recompletion.AssetsProvider;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Info.Interactor
{
    internal class AlbumRecompletionInfoInteractor : IAlbumRecompletionInfoInteractor
    {
        private readonly IRecompletionDynamicAssetsProvider _assetsProvider;

        public AlbumRecompletionInfoInteractor(IRecompletionDynamicAssetsProvider assetsProvider)
        {
            _assetsProvider = assetsProvider;
        }

        public Task<string> GetHowToScreenUrl()
        {
            return _assetsProvider.GetHowToScreenUrl();
        }
    }
}
