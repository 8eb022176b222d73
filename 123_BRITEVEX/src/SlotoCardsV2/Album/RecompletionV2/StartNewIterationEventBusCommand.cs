/*
 * Exposes the new iteration command over the event bus: each command ignores its Unit parameter,
 * runs the internal command and hands its task to the base class.
 */
namespace BRITEVEX.SlotoCardsV2.Album.RecompletionV2
{
	using System.Threading.Tasks;

	using EventBus;
	using EventBus.Extensions.Commands;

	using Monosyne;

	public class StartNewIterationEventBusCommand : EventBusCommand<Unit>
	{
		private readonly IStartNewIterationCommand _internalCommand;

		public StartNewIterationEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IStartNewIterationCommand internalCommand)
			: base(responseWithTopic, busService)
		{
			this._internalCommand = internalCommand;
		}
		protected override Task ProcessCommand(Unit param)
		{
			return this._internalCommand.Execute();
		}
	}
}
