/*
 * Turns bonus game API responses into the models the minigame runner uses. Only the preview
 * response supplies data, and the amount comes from its first combination's first reward. The play
 * response is ignored, and every click model asks for the response animation.
 */
namespace BRITEVEX.CubsAndJoeysFtueBonus.BonusGameContainer.Builders
{
	using BonusGameContainer.Models;
	using global::BonusGame.Api.Model.Dto;
	using MinigameCore.Contracts;
	using MinigameCore.Dto;

	using Newtonsoft.Json;

	using System.Linq;

	using V1 = global::BonusGame.Api.Model.Dto.V1;

	public class CubsAndJoeysFtueBonusDataBuilder : IMinigameDataBuilder<
		V1.BonusGameApiPreviewDto,
		V1.BonusGameApiPlayDto,
		CubsAndJoeysFtueBonusStartModel,
		MiniGameClickModel
	> {
		readonly BonusGameData _bonusGameData;

		public CubsAndJoeysFtueBonusDataBuilder(BonusGameData bonusGameData) {
			_bonusGameData = bonusGameData;
		}

		public CubsAndJoeysFtueBonusStartModel BuildStartDto(V1.BonusGameApiPreviewDto response) {
			// Re-parses the reward info as JSON against a prototype with a double amount. For
			// example, info {"amount": 250} gives 250. First throws if there are no combinations
			// or no rewards.
			var reward = JsonConvert.DeserializeAnonymousType(
				response.combinations.First()
					.rewards.First().info.ToString(),
				new {amount = 0.0}
			);

			return new CubsAndJoeysFtueBonusStartModel(
				MiniGameStartState.CustomData,
				reward.amount,
				CubsAndJoeysFtueBonusConstants.GenerateVideoSettingsDto()
			);
		}

		public MiniGameClickModel BuildClickDto(V1.BonusGameApiPlayDto response, CubsAndJoeysFtueBonusStartModel startDto) {
			return new MiniGameClickModel(MiniGameClickState.ResponseAnimation);
		}
	}
}
