/*
 * Handles the "Migrate" bus request by running the injected migration and storing its status as
 * the command's result. The request parameter is ignored.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.Migration.Base.Command;
using BRITEVEX.Migration.API.Model;

namespace BRITEVEX.Migration.Base.EventBus
{
    public class MigrationEventBusCommand : EventBusCommand<object>
    {
        private readonly IMigrationCommand _migrationCommand;

        public MigrationEventBusCommand(IMigrationCommand migrationCommand, ResponseWithTopic responseWithTopic, IEventBusService busService) : base(responseWithTopic, busService)
        {
            _migrationCommand = migrationCommand;
        }

        protected override async Task ProcessCommand(object param)
        {
            var migrationStatus = await _migrationCommand.Migrate();
            // Result is assigned only after Migrate completes, so if Migrate throws, this method
            // leaves Result unset.
            Result = migrationStatus;
        }
    }
}
