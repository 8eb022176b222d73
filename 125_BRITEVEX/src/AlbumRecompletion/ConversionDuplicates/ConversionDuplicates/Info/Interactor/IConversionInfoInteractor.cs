/*
 * Resolves the how-to screen URL for a given album id asynchronously.
 */
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Info.Interactor
{
    internal interface IConversionInfoInteractor
    {
        Task<string> GetHowToScreenUrl(int albumId);
    }
}
