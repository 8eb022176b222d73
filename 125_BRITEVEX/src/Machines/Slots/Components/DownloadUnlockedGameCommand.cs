/*
 * Starts downloading resources for a game that the next user level unlocks. It collects the ids of
 * locked, non-embedded games and picks the first game unlocking at userLevel + 1 that is still
 * locked and needs no app update. It then passes both to the remote resource strategy.
 */
using System.Linq;
using BRITEVEX.Games.API.Games;
using BRITEVEX.RemoteResourcesExtensions;
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.Machines.Slots.Components
{
	public class DownloadUnlockedGameCommand
	{
		private readonly IGamesProvider _gamesProvider;
		private readonly RemoteResourceManagerStrategy _remoteResourceManagerStrategy;

		public DownloadUnlockedGameCommand(IGamesProvider gamesProvider,
		                                   RemoteResourceManagerStrategy remoteResourceManagerStrategy)
		{
			_gamesProvider = gamesProvider;
			_remoteResourceManagerStrategy = remoteResourceManagerStrategy;
		}

		public async void Execute(int userLevel, LoyaltyStatus loyaltyStatus)
		{
			var lockedGames = _gamesProvider.GamesRepository.All.Where(g => !g.IsEmbedded && !g.IsUnlocked(userLevel));
			// This is a deferred query, so it is re-evaluated on each Contains call below.
			var lockedGameIds = lockedGames.Select(r => r.GameId);

			// For example, userLevel 9 looks at games unlocking at level 10.
			var nextLevelUnlockForBundle = _gamesProvider.GamesRepository.FindByUnlockLevel(userLevel + 1);
			var etidServer = nextLevelUnlockForBundle.FirstOrDefault(g => lockedGameIds.Contains(g.GameId) && !g.AppUpdateRequired);
			if (etidServer != null)
			{
				await _remoteResourceManagerStrategy.ProcessNewUnlockedBundles(lockedGameIds, etidServer);
			}
		}
	}
}
