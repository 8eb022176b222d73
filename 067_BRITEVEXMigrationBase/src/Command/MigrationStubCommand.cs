/*
 * Supplies a migration that does no work and always reports Success through an already-completed
 * task.
 */
using System.Threading.Tasks;
using BRITEVEX.Migration.API.Model;

namespace BRITEVEX.Migration.Base.Command
{
    public class MigrationStubCommand : IMigrationCommand
    {
        public Task<MigrationStatus> Migrate()
        {
            return Task.FromResult(MigrationStatus.Success);
        }
    }
}
