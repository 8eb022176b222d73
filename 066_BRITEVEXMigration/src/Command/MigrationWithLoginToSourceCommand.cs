/*
 * Migrates a user by logging in to the source profile, exchanging that session for a migration
 * token, and submitting the token to migrate the user. Each step needs the previous step's output,
 * so the order is fixed, and a failed login or a missing token ends the flow with NeedToTryAgain.
 */
namespace BRITEVEX.Migration.Command
{
    using System.Threading.Tasks;

    using BRITEVEX.Authentication.Login.Model;
    using BRITEVEX.Migration.API.Model;
    using BRITEVEX.Migration.Login;
    using BRITEVEX.Migration.Migration.Service;

    using XLog;

    public class MigrationWithLoginToSourceCommand : IMigrationWithLoginToSourceCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("MigrationWithLoginToSourceCommand");
        
        private readonly IMigrationService _migrationService;

        private readonly IMigrationLoginService _migrationLoginService;

        public MigrationWithLoginToSourceCommand(IMigrationService migrationService, IMigrationLoginService migrationLoginService)
        {
            _migrationService = migrationService;
            _migrationLoginService = migrationLoginService;
        }

        public async Task<MigrationStatus> Migrate()
        {
            Log.Info("Execution started");
            
            // Login user to source profile
            LoginSession loginSession = await _migrationLoginService.LoginToSource();
            // A null session stops the flow before any token request, and the caller gets
            // NeedToTryAgain rather than an exception.
            if (loginSession == null)
            {
                Log.Error("Login to migration source failed");
                
                return MigrationStatus.NeedToTryAgain;
            }

            // Get user's migration token
            string sourceMigrationToken = await _migrationService.GetMigrationToken(loginSession);
            // Both null and an empty string count as failure, so MigrateUser is never called
            // without a token.
            if (string.IsNullOrEmpty(sourceMigrationToken))
            {
                Log.Error("Migration token receiving failed");
                
                return MigrationStatus.NeedToTryAgain;
            }

            // The final status comes straight from the service; exceptions thrown by any awaited
            // call are not caught here.
            var migrationStatus = await _migrationService.MigrateUser(sourceMigrationToken);
            Log.Info($"Migration status: {migrationStatus}");
            
            return migrationStatus;
        }
    }
}
