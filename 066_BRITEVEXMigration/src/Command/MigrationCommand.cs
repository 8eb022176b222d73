/*
 * Runs the migration in two steps. It first asks the migration service for the current status and
 * returns at once when the user is already migrated; otherwise it hands over to the
 * login-to-source command and returns that command's status.
 */
namespace BRITEVEX.Migration.Command
{
    using System.Threading.Tasks;

    using BRITEVEX.Migration.API.Model;
    using BRITEVEX.Migration.Base.Command;
    using BRITEVEX.Migration.Migration.Service;

    using XLog;

    public class MigrationCommand : IMigrationCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("MigrationCommand");
        
        private readonly IMigrationService _migrationService;

        private readonly IMigrationWithLoginToSourceCommand _migrationWithLoginToSourceCommand;

        public MigrationCommand(
            IMigrationService migrationService, 
            IMigrationWithLoginToSourceCommand migrationWithLoginToSourceCommand)
        {
            _migrationService = migrationService;
            _migrationWithLoginToSourceCommand = migrationWithLoginToSourceCommand;
        }

        public async Task<MigrationStatus> Migrate()
        {
            Log.Info("Execution started");
            
            var firstStepMigrationStatus = await _migrationService.GetMigrationStatus();
            Log.Info($"Migration status: {firstStepMigrationStatus}");
            
            if (firstStepMigrationStatus == MigrationStatus.Migrated)
            {
                return firstStepMigrationStatus;
            }

            // Every status other than Migrated lands here; the injected command is the logging
            // decorator from MigrationModule, which wraps MigrationWithLoginToSourceCommand.
            var migrationStatus = await _migrationWithLoginToSourceCommand.Migrate();
            Log.Info($"Migration status: {migrationStatus}");
            
            return migrationStatus;
        }
    }
}
