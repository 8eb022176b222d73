/*
 * Contract that asynchronously exchanges a source login session for a migration token response.
 */
using System.Threading.Tasks;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Migration.Migration.Dto;

namespace BRITEVEX.Migration.Migration.Api
{
    public interface ISourceMigrationApi
    {
        Task<GetMigrationTokenResponse> GetMigrationToken(LoginSession session);
    }
}
