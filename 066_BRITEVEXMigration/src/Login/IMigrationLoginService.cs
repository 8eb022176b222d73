/*
 * Contract for logging in to the migration source, giving a session asynchronously.
 */
using System.Threading.Tasks;
using BRITEVEX.Authentication.Login.Model;

namespace BRITEVEX.Migration.Login
{
    public interface IMigrationLoginService
    {
        Task<LoginSession> LoginToSource();
    }
}
