/*
 * Fetches the recent-cards result from the history service and converts it into a RecentCardsState
 * through the injected builder.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.History.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.History.Common.Service;
using BRITEVEX.SlotoCardsV2.Album.History.Popup.Interactor;

namespace BRITEVEX.SlotoCardsV2.Album.History.Command
{
	internal sealed class GetNewCardsStateCommand : IGetNewCardsStateCommand
	{
		private readonly ICardsHistoryService _service;
		private readonly IRecentCardsStateBuilder _builder;

		public GetNewCardsStateCommand(ICardsHistoryService service,
			IRecentCardsStateBuilder builder)
		{
			_service = service;
			_builder = builder;
		}

		public async Task<RecentCardsState> Execute()
		{
			// The service returns an untyped object; CardsHistoryStorageService, for example,
			// returns the unseen card count as a boxed int. Interpreting it is left to the
			// builder.
			var recentCardsState = await _service.GetRecentCardsState();
			return _builder.Build(recentCardsState);
		}
	}
}
