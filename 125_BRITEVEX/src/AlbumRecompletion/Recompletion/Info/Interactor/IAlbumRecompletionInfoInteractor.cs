/*
 * Fetches the how-to screen URL asynchronously; unlike the conversion variant, it takes no album
 * id.
 */
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Info.Interactor
{
    internal interface IAlbumRecompletionInfoInteractor
    {
        Task<string> GetHowToScreenUrl();
    }
}
