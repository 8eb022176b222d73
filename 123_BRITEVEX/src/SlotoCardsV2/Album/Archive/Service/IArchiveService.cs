/*
 * Fetches the archive asynchronously as a data transfer object.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Archive.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Archive.Service
{
    public interface IArchiveService
    {
        Task<ArchiveDto> GetArchive();
    }
}
