using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Loading.Interactor
{
    public interface IAlbumTutorialDynamicAssetsProvider
    {
        /// <summary>
        /// Unless pageCount is given, three page URLs are requested per album and iteration.
        /// </summary>
        Task<string[]> GetAlbumTutorialPagesUrl(int albumId, int iteration, int pageCount = 3);

        Task<string> GetAlbumTutorialVideoUrl(int albumId);
    }
}
