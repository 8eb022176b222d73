/*
 * Declares a single async call that fetches the archive as an ArchiveDto.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Archive.Service.Dto;

namespace BRITEVEX.SlotoCards.API
{
    public interface IArchiveApi
    {
        Task<ArchiveDto> GetArchive();
    }
}
