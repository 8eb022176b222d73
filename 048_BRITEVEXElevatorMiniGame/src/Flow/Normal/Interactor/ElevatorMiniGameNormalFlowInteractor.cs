/*
 * Activates a hero mini-game by sending a "HeroGameActivate" command to the hero core through the
 * command proxy. The reply is converted into an ElevatorMiniGameInfo and kept in ActivatedGame,
 * which the normal-flow presenter reads after activation finishes. Cancellation is checked only
 * after the command returns. A cancelled call therefore leaves ActivatedGame unchanged, even
 * though the activation request was already sent.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.Common.Model;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.HeroGameCore.Api.Parameters;

namespace BRITEVEX.ElevatorMiniGame.Flow.Normal.Interactor
{
	internal class ElevatorMiniGameNormalFlowInteractor : IElevatorMiniGameNormalFlowInteractor
	{
		private GenericCommandProxy _commandProxy;

		public ElevatorMiniGameNormalFlowInteractor(GenericCommandProxy commandProxy)
		{
			_commandProxy = commandProxy;
		}

		/// <summary>
		/// Stays null until an activation completes without cancellation.
		/// </summary>
		public ElevatorMiniGameInfo ActivatedGame { get; private set; }

		public async Task<Unit> ActivateMiniGame(ElevatorMiniGameContext context, CancellationToken stopToken)
		{
			if (context == null)
			{
				// The exception names the type ElevatorMiniGameContext, not the parameter.
				throw new ArgumentNullException(nameof(ElevatorMiniGameContext));
			}

			var activateHeroParameters = new ActivateHeroParameters(context.HeroId, context.ActivationSource);
			ExternalGameInfo externalGameInfo = await _commandProxy.Execute<ExternalGameInfo, ActivateHeroParameters>(
				"BRITEVEX.HeroGameCore",
				"HeroGameActivate",
				activateHeroParameters);

			if (externalGameInfo == null)
			{
				throw new ArgumentNullException($"Missing activation game data. {externalGameInfo} came null.");
			}

			// A cancelled call returns normally rather than throwing, so callers cannot tell it
			// apart from success except by ActivatedGame.
			if (stopToken.IsCancellationRequested)
			{
				return Unit.Nothing;
			}

			ActivatedGame = BuildGameInfo(context, externalGameInfo);

			return Unit.Nothing;
		}

		/// <summary>
		/// Play mode is always Play here. When there is no client info, both the level info and the
		/// client info are null.
		/// </summary>
		private ElevatorMiniGameInfo BuildGameInfo(ElevatorMiniGameContext context, ExternalGameInfo externalGameInfo)
		{
			ExternalGameClientInfo gameClientInfo = externalGameInfo.ClientInfo;
			if (gameClientInfo == null)
			{
				return new ElevatorMiniGameInfo(context.HeroId, externalGameInfo.GameId, null, null,
					ElevatorMiniGamePlayMode.Play);
			}

			BonusGameSpecialLevel[] specialLevels = null;
			if (gameClientInfo.SpecialLevels != null)
			{
				// Special levels are sorted ascending by Level, so levels 5, 2 and 9 end up as 2,
				// 5, 9.
				specialLevels = gameClientInfo.SpecialLevels.OrderBy(x => x.Level)
					.Select(x => new BonusGameSpecialLevel(x.Level, x.Type))
					.ToArray();
			}

			var bonusGameLevelsInfo = new BonusGameLevelsInfo(gameClientInfo.PremiumLevelMaxId,
				gameClientInfo.FreemiumLevelMaxId,
				specialLevels);

			var clientInfo = new BonusGameClientInfo(gameClientInfo.AssetKey, gameClientInfo.ConfigLabel,
				gameClientInfo.MaxCoinsReward);

			return new ElevatorMiniGameInfo(context.HeroId, externalGameInfo.GameId, bonusGameLevelsInfo, clientInfo,
				ElevatorMiniGamePlayMode.Play);
		}
	}
}
