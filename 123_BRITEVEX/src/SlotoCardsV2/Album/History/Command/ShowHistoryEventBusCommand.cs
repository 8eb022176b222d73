/*
 * Adapts the event bus command into the show history command. It passes the incoming view context
 * through and returns that command's task.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.Album.History.Command
{
	internal sealed class ShowHistoryEventBusCommand : EventBusCommand<IViewContext>
	{
		private readonly IShowHistoryCommand _showHistoryCommand;

		public ShowHistoryEventBusCommand(ResponseWithTopic responseWithTopic,
			IEventBusService busService,
			IShowHistoryCommand showHistoryCommand) : base(responseWithTopic, busService)
		{
			_showHistoryCommand = showHistoryCommand;
		}

		protected override Task ProcessCommand(IViewContext context)
		{
			return _showHistoryCommand.Execute(context);
		}
	}
}
