/*
 * Looks up the jackpot info for the requested game and decides whether a jackpot minigame should
 * be created for it. When one should, Result becomes a tuple of the still-running minigame
 * creation task and the jackpot kind. Otherwise Result is null. ProcessCommand itself finishes at
 * once, and the caller has to await the task inside the tuple.
 */
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.Jackpot.API.Api;
using BRITEVEX.Jackpot.API.Dto;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.API.Parameters;
using System;
using System.Threading.Tasks;
using BRITEVEX.Jackpot.Extensions;
using BRITEVEX.Jackpot.Feature;
using Core.Utils;

namespace BRITEVEX.Jackpot.Command
{
	public class CreateJackpotMinigameCommand : EventBusCommand<CreateJackpotMinigameCommandParameters>
	{
		private readonly IJackpotMinigameApi _jackpotMinigameApi;
		private readonly JackpotRepository _jackpotRepository;

		public CreateJackpotMinigameCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
			IJackpotMinigameApi jackpotMinigameApi, JackpotRepository jackpotRepository)
			: base(responseWithTopic, busService)
		{
			_jackpotMinigameApi = jackpotMinigameApi;
			_jackpotRepository = jackpotRepository;
		}

		protected override Task ProcessCommand(CreateJackpotMinigameCommandParameters param)
		{
			// The result stays null when the game has no jackpot info or the game has no jackpot.
			var jackpotGame = _jackpotRepository.Jackpots.GetJackpotGameInfo(param.GameId);
			Result = GetResult(jackpotGame, param.Token);
			return TaskUtils.CompletedTask;
		}

		private Tuple<Task<JackpotCreateMinigameResponse>, JackpotKind> GetResult(JackpotGame jackpotGame, string token)
		{
			if (jackpotGame != null && jackpotGame.IsGameWithJackpot())
				return GetResultForGame(jackpotGame, token);

			return null;
		}

		private Tuple<Task<JackpotCreateMinigameResponse>, JackpotKind> GetResultForGame(JackpotGame jackpotGame, string token)
		{
			// SuperJackpot skips the feature check. Any other kind creates a minigame only if
			// ShowUi returns true for that kind, so a regular kind whose UI is turned off gives
			// null.
			if (jackpotGame.Jackpot.JackpotKind != JackpotKind.SuperJackpot && _jackpotRepository.Feature.ShowUi(jackpotGame.Jackpot.JackpotKind) == false) return null;
				return new Tuple<Task<JackpotCreateMinigameResponse>, JackpotKind>(_jackpotMinigameApi.CreateMinigame(token), jackpotGame.Jackpot.JackpotKind);
		}
	}
}
