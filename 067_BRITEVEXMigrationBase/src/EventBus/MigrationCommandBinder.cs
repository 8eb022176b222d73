using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.Migration.Base.EventBus
{
    /// <summary>
    /// Routes "Migrate" on the "BRITEVEX.Migration" topic to MigrationEventBusCommand.
    /// </summary>
    public class MigrationCommandBinder : GenericCommandBinder
    {
        public MigrationCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.Migration")
        {
            Bind("Migrate").To<MigrationEventBusCommand>().Build();
        }
    }
}
