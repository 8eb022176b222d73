/*
 * Looks up unfinished mini-games of the context's game type through the bonus game loader. Each
 * one is converted into an ElevatorMiniGameInfo, and the results are kept in ExistingGames for the
 * restoring presenter.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.BonusGame.Root;
using BRITEVEX.ElevatorMiniGame.Common.Model;

namespace BRITEVEX.ElevatorMiniGame.Flow.Restoring.Interactor
{
	internal class ElevatorMiniGameRestoringFlowInteractor : IElevatorMiniGameRestoringFlowInteractor
	{
		private readonly IBonusGameLoader _bonusGameLoader;

		public ElevatorMiniGameRestoringFlowInteractor(IBonusGameLoader bonusGameLoader)
		{
			_bonusGameLoader = bonusGameLoader;
		}

		public ElevatorMiniGameInfo[] ExistingGames { get; private set; }

		public async Task<Unit> LoadExistingGames(ElevatorMiniGameContext context, CancellationToken stopToken)
		{
			// A null context or empty game type yields an empty array without querying the loader.
			if (string.IsNullOrEmpty(context?.GameType))
			{
				ExistingGames = new ElevatorMiniGameInfo[0];

				return Unit.Nothing;
			}

			BonusGameExistingGame[] existingGames = await _bonusGameLoader.LoadExistingGames(context.GameType);
			// After cancellation, ExistingGames keeps its previous value, which may be null.
			if (stopToken.IsCancellationRequested)
			{
				return Unit.Nothing;
			}

			ExistingGames = existingGames.Select(x => BuildGameInfo(context, x)).ToArray();

			return Unit.Nothing;
		}

		/// <summary>
		/// Uses the context's play mode, unlike normal activation, which always uses Play.
		/// </summary>
		private ElevatorMiniGameInfo BuildGameInfo(ElevatorMiniGameContext context, BonusGameExistingGame existingGame)
		{
			return new ElevatorMiniGameInfo(context.HeroId,
				existingGame.GameId,
				existingGame.LevelsInfo,
				existingGame.ClientInfo,
				context.PlayMode);
		}
	}
}
