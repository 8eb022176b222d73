/*
 * Prepares the widget's data by getting the current clan id, refreshing short tournament info for
 * it, and checking that storage holds an active tournament. It returns false on cancellation after
 * either await, on a null or empty clan id, on a failed refresh, or when no active tournament
 * exists; it returns true only when all of these pass. The final check matters because the refresh
 * command can succeed when there are no tournaments.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Command;
using BRITEVEX.ClansTournaments.Common.Command;
using BRITEVEX.ClansTournaments.Common.Storage;

namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Loading.Interactor
{
	public class ClansTournamentsPrepareMachineWidgetDataInteractor : IClansTournamentsPrepareMachineWidgetDataInteractor
	{
		private readonly IClansTournamentsGetCurrentClanIdCommand _getCurrentClanIdCommand;
		private readonly IRefreshClansTournamentsShortInfoCommand _refreshClansTournamentsShortInfoCommand;
		private readonly IClansTournamentsShortInfoStorage _storage;

		public ClansTournamentsPrepareMachineWidgetDataInteractor(IClansTournamentsGetCurrentClanIdCommand getCurrentClanIdCommand,
			IRefreshClansTournamentsShortInfoCommand refreshClansTournamentsShortInfoCommand,
			IClansTournamentsShortInfoStorage storage)
		{
			_getCurrentClanIdCommand = getCurrentClanIdCommand;
			_refreshClansTournamentsShortInfoCommand = refreshClansTournamentsShortInfoCommand;
			_storage = storage;
		}

		public async Task<bool> PrepareMachineWidgetData(CancellationToken stopToken)
		{
			var ownClanId = await GetCurrentClanId(stopToken);
			// Cancellation is tested first, so a cancelled run returns false whatever clan id came
			// back.
			if (stopToken.IsCancellationRequested)
			{
				return false;
			}

			if (string.IsNullOrEmpty(ownClanId))
			{
				return false;
			}

			var isWidgetDataPrepared = await RefreshTournamentsShortInfo(ownClanId, stopToken);
			if (stopToken.IsCancellationRequested)
			{
				return false;
			}

			if (!isWidgetDataPrepared)
			{
				return false;
			}

			// This checks HasActiveTournaments, a different property from the HasTournaments that
			// the refresh command tests.
			if (!_storage.HasActiveTournaments)
			{
				return false;
			}

			return true;
		}

		private Task<bool> RefreshTournamentsShortInfo(string clanId, CancellationToken stopToken)
		{
			return _refreshClansTournamentsShortInfoCommand.Execute(clanId, stopToken);
		}

		private Task<string> GetCurrentClanId(CancellationToken stopToken)
		{
			return _getCurrentClanIdCommand.Execute(stopToken);
		}
	}
}
