using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.Adventures.Command.Binder
{
	public class AdventuresCommandBinder : GenericCommandBinder
	{
		public AdventuresCommandBinder(IEventBusSubscriber subscriber)
			: base(subscriber, "BRITEVEX.Adventures")
		{
			// Routes the GetAdventuresMachineIconUrl command on the BRITEVEX.Adventures topic to its
			// handler.
			Bind("GetAdventuresMachineIconUrl")
				.To<GetAdventuresMachineIconUrlCommand>()
				.Build();
		}
	}
}
