/*
 * Both async calls return ArchiveModel, the model type, not the ArchiveDto that IArchiveApi gives.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCards.Model;

namespace BRITEVEX.SlotoCards.Service
{
    public interface IArchiveService
    {
        Task<ArchiveModel> GetArchiveSafe();
        Task<ArchiveModel> GetArchiveWithCacheSafe();
    }
}
