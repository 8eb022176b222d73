/*
 * Service contract that gets a token string from a session, migrates with a token, or reads
 * status, all asynchronously.
 */
using System.Threading.Tasks;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Migration.API.Model;

namespace BRITEVEX.Migration.Migration.Service
{
    public interface IMigrationService
    {
        Task<string> GetMigrationToken(LoginSession session);
        Task<MigrationStatus> MigrateUser(string token);
        Task<MigrationStatus> GetMigrationStatus();
    }
}
