using EventBus;
using SM.EventBusExtensions.Commands;

namespace BRITEVEX.Adventures.Command.Binder
{
	public class AdventuresCommandBinder : GenericCommandBinder
	{
		public AdventuresCommandBinder(IEventBusSubscriber subscriber)
			: base(subscriber, "SM.Adventures")
		{
			// Routes the GetAdventuresMachineIconUrl command on the SM.Adventures topic to its
			// handler.
			Bind("GetAdventuresMachineIconUrl")
				.To<GetAdventuresMachineIconUrlCommand>()
				.Build();
		}
	}
}
