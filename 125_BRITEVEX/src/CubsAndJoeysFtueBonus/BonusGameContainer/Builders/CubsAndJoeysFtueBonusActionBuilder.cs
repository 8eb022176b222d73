/*
 * Builds the animation sequences the minigame runner plays for this bonus. Starting and restoring
 * both show the same preview. It puts the formatted reward into the win text, shows the video
 * dialog, publishes a video play request with the model's settings, then shows the main view. A
 * click adds no animation of its own, and the click response waits the finish delay before hiding
 * the main view.
 */
namespace BRITEVEX.CubsAndJoeysFtueBonus.BonusGameContainer.Builders
{
	using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

	using AnimationBuilder.Contracts.ActionFactories;
	using AnimationBuilder.Implementation.Builders;
	using BonusGameContainer.Models;
	using EventBus.Events.Data;
	using Monosyne.Actions.Interval;
	using MinigameCore.Contracts;
	using MinigameCore.Dto;
	using TextValueFormatter;
	using TextValueFormatter.Implementation.Container;

	public class CubsAndJoeysFtueBonusActionBuilder : IMinigameActionBuilder<CubsAndJoeysFtueBonusStartModel, MiniGameClickModel> {
		readonly RangeFormatContainer _formatter;

		public CubsAndJoeysFtueBonusActionBuilder() {
			// The formatter is created once and reused for every preview.
			_formatter = new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer);
		}

		public AbstractIntervalAction BuildStartAnimation(CubsAndJoeysFtueBonusStartModel dto, IActionFactoryContainer actionFactoryContainer) {
			return ShowGamePreview(dto, actionFactoryContainer);
		}

		public AbstractIntervalAction BuildRestoreAnimation(CubsAndJoeysFtueBonusStartModel dto, IActionFactoryContainer actionFactoryContainer) {
			return ShowGamePreview(dto, actionFactoryContainer);
		}

		/// <summary>
		/// Returns a zero-length action, so clicking adds no time to the sequence.
		/// </summary>
		public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer) {
			return new EmptyIntervalAction(0f);
		}

		public AbstractIntervalAction BuildClickResponseAnimation(MiniGameClickModel dto, IActionFactoryContainer actionFactoryContainer) {
			return AnimationBuilder.CreateSeries(actionFactoryContainer)
				.General.Delay(CubsAndJoeysFtueBonusConstants.FinishDelay)
				.State.WaitState(CubsAndJoeysFtueBonusConstants.Main, "hide")
				.Build();
		}

		private AbstractIntervalAction ShowGamePreview(CubsAndJoeysFtueBonusStartModel dto, IActionFactoryContainer actionFactoryContainer) {
			var rewardFormatted = _formatter.Format(dto.RewardValue);
			return AnimationBuilder.CreateSeries(actionFactoryContainer)
				.Text.ChangeText(CubsAndJoeysFtueBonusConstants.WinText, rewardFormatted)
				.State.WaitState(CubsAndJoeysFtueBonusConstants.BonusVideoDialog, "show")
				.Event.PublishRequestEvent<UnitSerializable>(
					"PlayVideoByAssetsService",
					dto.VideoSettingsDto,
					"BRITEVEX.VideoPlayer",
					null
				)
				.State.WaitState(CubsAndJoeysFtueBonusConstants.Main, "show")
				.Build();
		}
	}
}
