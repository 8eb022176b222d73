/*
 * Wraps another migration command and sends analytics events around it. A start event goes out
 * before the call is delegated. Afterwards a success event is sent for MIGRATED or a failure event
 * for NOT_MIGRATED. The inner status is returned unchanged.
 */
using System.Threading.Tasks;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Migration.API.Model;
using BRITEVEX.Migration.Command;

namespace BRITEVEX.Migration.Logging
{
    public class MigrationCommandLoggerDecorator : IMigrationWithLoginToSourceCommand
    {
        private readonly IMigrationWithLoginToSourceCommand _inner;
        private readonly ISlotomaniaAnalytics _analytics;

        public MigrationCommandLoggerDecorator(IMigrationWithLoginToSourceCommand inner, ISlotomaniaAnalytics analytics)
        {
            _inner = inner;
            _analytics = analytics;
        }

        public async Task<MigrationStatus> Migrate()
        {
            _analytics.LogEvent(ES.Event("MIGRATION_STARTED"));

            var migrationStatus = await _inner.Migrate();

            // Other statuses, such as FULL or NONE, send no outcome event; if the inner call
            // throws, only the start event has been sent.
            if (migrationStatus == MigrationStatus.MIGRATED)
            {
                _analytics.LogEvent(ES.Event("MIGRATION_SUCCEEDED"));
            }
            else if (migrationStatus == MigrationStatus.NOT_MIGRATED)
            {
                _analytics.LogEvent(ES.Event("MIGRATION_FAILED"));
            }

            return migrationStatus;
        }
    }
}
