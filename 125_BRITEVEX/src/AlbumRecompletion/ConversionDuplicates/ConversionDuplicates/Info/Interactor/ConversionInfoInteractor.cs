/*
 * Supplies the URL of an album's how-to screen image by passing the album id straight to
 * IDynamicAssetsProvider. It adds no caching, checks or fallback of its own.
 */
using System.Threading.Tasks;
using BRITEVEX.AlbumRecompletion.Common.AssetsProvider;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Info.Interactor
{
    internal class ConversionInfoInteractor : IConversionInfoInteractor
    {
        private readonly IDynamicAssetsProvider _assetsProvider;

        public ConversionInfoInteractor(IDynamicAssetsProvider assetsProvider)
        {
            _assetsProvider = assetsProvider;
        }


        public Task<string> GetHowToScreenUrl(int albumId)
        {
            return _assetsProvider.GetHowToScreenUrl(albumId);
        }
    }
}
