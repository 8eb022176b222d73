/*
 * Target-side contract that runs a migration with a token string or queries status without
 * arguments.
 */
using System.Threading.Tasks;
using BRITEVEX.Migration.Migration.Dto;

namespace BRITEVEX.Migration.Migration.Api
{
    public interface ITargetMigrationApi
    {
        Task<MigrationResultResponse> Migrate(string token);
        Task<GetMigrationStatusResponse> GetMigrationStatus();
    }
}
