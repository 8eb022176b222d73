/*
 * Drives the migration requests over the source and target APIs. It fetches a token for a source
 * session, performs the migration with that token and reads the migration status. Each request
 * runs through the execution strategies, so a recoverable exception returns a fallback response
 * instead of throwing. Each method then maps the response to a token or a MigrationStatus.
 */
using System.Threading.Tasks;
using Core.Utils;
using JetBrains.Annotations;
using SF.Common.Utils;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Migration.API.Model;
using BRITEVEX.Migration.Migration.Api;
using BRITEVEX.Migration.Migration.Dto;
using XLog;

namespace BRITEVEX.Migration.Migration.Service
{
    [UsedImplicitly]
    public class MigrationService : IMigrationService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MigrationService));

        private readonly IExecutionStrategies _executionStrategies;
        private readonly ISourceMigrationApi _sourceMigrationApi;
        private readonly ITargetMigrationApi _targetMigrationApi;

        public MigrationService(IExecutionStrategies executionStrategies, ISourceMigrationApi sourceMigrationApi, ITargetMigrationApi targetMigrationApi)
        {
            _executionStrategies = executionStrategies;
            _sourceMigrationApi = sourceMigrationApi;
            _targetMigrationApi = targetMigrationApi;
        }

        public async Task<string> GetMigrationToken(LoginSession session)
        {
            var response = await Exec
                .AsyncBlock(() => _sourceMigrationApi.GetMigrationToken(session))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, new GetMigrationTokenResponse {Token = string.Empty})).Build();

            return response.Token;
        }

        public async Task<MigrationStatus> MigrateUser(string token)
        {
            var response = await Exec
                .AsyncBlock(() => _targetMigrationApi.Migrate(token))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, default(MigrationResultResponse))).Build();

            // The null fallback is the only failure signal; any non-null response counts as
            // MIGRATED, whatever its Xp, Level or Compensation values.
            if (response == null)
            {
                Log.Error("Migration failed", null);
                return MigrationStatus.NOT_MIGRATED;
            }

            return MigrationStatus.MIGRATED;
        }

        public async Task<MigrationStatus> GetMigrationStatus()
        {
            var response = await Exec
                .AsyncBlock(() => _targetMigrationApi.GetMigrationStatus())
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, default(GetMigrationStatusResponse))).Build();

            // A failed status request reports NOT_MIGRATED, which differs from NONE, the value
            // GetStatus gives for any status other than FULL.
            if (response == null)
            {
                Log.Error("Migration status receiving failed", null);
                return MigrationStatus.NOT_MIGRATED;
            }

            return response.GetStatus();
        }
    }
}
