/*
 * Turns the sell-commission bonus models into animation action series. Start, restore and plain
 * click requests each return an empty series, so only the click response does visible work. That
 * series shows the formatted average total bet, locks the start button and waits for the root
 * object's "show" state. It then runs both counters together, announces the free-spins reward,
 * unlocks the button and, after the player's click, announces the finished prize.
 */
using Monosyne.Actions.Interval;

using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.SellCommission.BonusGameContainer.Models;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.SellCommission.BonusGameContainer
{
	using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

	public class SellCommissionBonusActionBuilder : IMinigameActionBuilder<MiniGameStartModel, SellCommissionBonusClickModel>
	{

		/// <summary>
		/// Returns a series with no actions; the restore and click builders below do the same.
		/// </summary>
		public AbstractIntervalAction BuildStartAnimation(MiniGameStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			return AnimationBuilder
				.CreateSeries(actionFactoryContainer)
				.Build();
		}

		public AbstractIntervalAction BuildRestoreAnimation(MiniGameStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			return AnimationBuilder
				.CreateSeries(actionFactoryContainer)
				.Build();
		}

		public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
		{
			return AnimationBuilder
				.CreateSeries(actionFactoryContainer)
				.Build();
		}
		
		public AbstractIntervalAction BuildClickResponseAnimation(SellCommissionBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			IAnimationBuilder builder = AnimationBuilder.CreateSeries(actionFactoryContainer);

			// The bet text uses the short range presets, while the counters below use the floor
			// formatter.
			builder.Text.ChangeText(SellCommissionBonusConstants.AverageBetText, _truncatedValueFormatter.Format(dto.AverageTotalBet));
			builder.Button.SetTouchable(SellCommissionBonusConstants.StartBtn, false);
			builder.State.WaitState(SellCommissionBonusConstants.RootId, "show");

			// Both counter animations sit in one parallel group and share the same 1000 duration,
			// so they run side by side; End closes the group before the events are dispatched.
			builder.Group.Parallel(ParallelType.All);
			builder.Text.AnimateTextProgress(SellCommissionBonusConstants.FreeSpinsText, dto.StartFreeSpinsAmount, dto.FreeSpinsAmount, 1000,
				_simpleDigitRangeFormatter);
			builder.Text.AnimateTextProgress(SellCommissionBonusConstants.TotalWinText, dto.StartCoinsAmount, dto.WinData.WinAmount, 1000,
				_simpleDigitRangeFormatter);
			builder.Group.End();

			builder.Event.DispatchEvent("BonusGameFreeSpinsGiven", dto.RewardDataDto);
			builder.Button.SetTouchable(SellCommissionBonusConstants.StartBtn, true);
			// The prize event is dispatched only after this click, so the free-spins event always
			// comes first.
			builder.Button.WaitForClick(SellCommissionBonusConstants.StartBtn);
			builder.Event.DispatchEvent("BonusGameFinishedWithPrize", dto.WinData);

			return builder.Build();
		}

		private readonly IValueFormatter _truncatedValueFormatter = new RangeFormatContainer(RangeFormatterInfoPresets.ShortRangeFormatterInfos);
		private readonly IValueFormatter _simpleDigitRangeFormatter = new FloorDecimalRangeFormatter();
	}
}
