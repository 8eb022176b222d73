/*
 * Declares a migration step that reports its outcome asynchronously as a MigrationStatus.
 */
using System.Threading.Tasks;
using BRITEVEX.Migration.API.Model;

namespace BRITEVEX.Migration.Base.Command
{
    public interface IMigrationCommand
    {
        Task<MigrationStatus> Migrate();
    }
}
