/*
 * Carries the start state, the reward amount shown as win text, and the video settings used for
 * the preview's video request.
 */
namespace BRITEVEX.CubsAndJoeysFtueBonus.BonusGameContainer.Models
{
	using MinigameCore.Dto;
	using BRITEVEX.CubsAndJoeysFtueBonus.Contracts;

	public class CubsAndJoeysFtueBonusStartModel : MiniGameStartModel
	{
		public readonly double RewardValue;
		public readonly AssetVideoDataDto VideoSettingsDto;

		public CubsAndJoeysFtueBonusStartModel(MiniGameStartState state, double rewardValue, AssetVideoDataDto videoSettingsDto) : base(state) {
			RewardValue = rewardValue;
			VideoSettingsDto = videoSettingsDto;
		}
	}
}
