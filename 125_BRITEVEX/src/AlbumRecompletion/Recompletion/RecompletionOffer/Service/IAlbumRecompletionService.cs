/*
 * Asynchronous recompletion operations: fetch a preview DTO, or perform the recompletion and get a
 * rewards DTO; neither call takes an album id.
 */
using System.Threading.Tasks;
using BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Service.Dto;

namespace BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Service
{
    internal interface IAlbumRecompletionService
    {
        Task<RecompletionPreviewDto> GetRecompletionPreview();
        Task<RecompletionRewardsDto> RecompleteAlbum();
    }
}
