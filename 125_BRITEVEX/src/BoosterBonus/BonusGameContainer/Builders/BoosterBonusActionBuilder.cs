/*
 * Turns the booster bonus models into animation actions. Start and restore fill the wheel sector
 * labels from the start model. A fresh start then shows the game, while a restore turns the wheels
 * to their saved angles instantly, disables the start button and opens the selection screen. A
 * wheel click starts both wheels and a box click sets each box to win or lose; the click response
 * stops the wheels on the server's sectors, highlights them and opens the selection screen, and on
 * game over it hides the game and dispatches the reward event. The start model and the last
 * selection items are kept between calls, so a start or restore must come before any click.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.BoosterBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.BoosterBonus.BonusGameContainer.Builders
{
	using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

	public class BoosterBonusActionBuilder : IMinigameActionBuilder<BoosterBonusStartModel, BoosterBonusClickModel>
	{
		// If sectorTypeMode == ItemsType - extra fields(second text label on the inner and selection wheels) shows items multipliers,
		// otherwise - it displays states which can be set via ChangeState action.
		// Also value, which are displayed on the out wheel, now shows the multipliers via text labels or can be shown by states.
		// Default state, where sectorTypeMode == ItemsType.

		private readonly SectorTypeMode _sectorTypeMode;

		/// <summary>
		/// Stays null until PrepareAndShowSelectionScreen receives a non-empty list, and a later
		/// null or empty list keeps the earlier one. The box-click branch of BuildClickAnimation
		/// reads it, so that branch relies on the selection screen having been prepared first.
		/// </summary>
		private IReadOnlyList<BoosterItemDto> _itemsOnSelectionScreen;

		/// <summary>
		/// Set by each start or restore; the StateType branch of BuildClickResponseAnimation looks
		/// up the won outer sector's value here.
		/// </summary>
		private BoosterBonusStartModel _startModel;

		/// <summary>
		/// Formats spin limits, wheel values and booster values, while _betValueFormatter formats
		/// only the bet labels.
		/// </summary>
		private readonly IValueFormatter _simpleDigitRangeFormatter = new SimpleDigitRangeFormatter();
		private readonly IValueFormatter _betValueFormatter = new RangeFormatContainer(RangeFormatterInfoPresets.DefaultRangeFormatterInfos);

		/// <summary>
		/// The mode is fixed for the builder's lifetime and picks text or state updates everywhere;
		/// a mode that is neither ItemsType nor StateType takes neither branch.
		/// </summary>
		public BoosterBonusActionBuilder(SectorTypeMode sectorTypeMode)
		{
			_sectorTypeMode = sectorTypeMode;
		}

		public AbstractIntervalAction BuildStartAnimation(BoosterBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			return PrepareAndShowGame(dto, actionFactoryContainer);
		}

		/// <summary>
		/// Shares the start path, because PrepareAndShowGame chooses the restore branch from
		/// dto.State, not from which of the two methods was called.
		/// </summary>
		public AbstractIntervalAction BuildRestoreAnimation(BoosterBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			return PrepareAndShowGame(dto, actionFactoryContainer);
		}

		//Buttons animations for user choice, like button press and item off other selection popup items
		public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
		{
			var builder = AnimationBuilder.CreateParallel(actionFactoryContainer);
			// Animation for wheels(with sound)
			if (userChoice.UserChoose == BoosterBonusBonusConstants.UserChoiceForWheelButton)//Wheels start
			{
				// Turning off touch and switching to the "dis" state come before the spin, so the
				// start button stays unusable from the first tap on.
				builder.Button.SetTouchable(BoosterBonusBonusConstants.StartBtnId, false);
				builder.State.ChangeState(BoosterBonusBonusConstants.StartBtnId, "dis", false);
				builder.Sound.PlaySound(BoosterBonusBonusConstants.SoundBgId, false);
				// The Series and Parallel opened here are closed by the two Group.End calls below.
				// Each wheel's own series nests inside the parallel, so both wheels wind up at
				// once. Each wheel turns by 2 and back by 2, in opposite directions for inner and
				// outer, for a net turn of zero before Wheel.Start.
				builder.Group.Series();
				builder.Group.Parallel();
						builder.Group
							.Series()
							.Rotation.RotateByAngleWithDuration(BoosterBonusBonusConstants.InnerWheelId, 2f, 200)
							.General.Delay(200)
							.Rotation.RotateByAngleWithDuration(BoosterBonusBonusConstants.InnerWheelId, -2f, 150)
							.Wheel.Start(BoosterBonusBonusConstants.InnerWheelId)
						.Group.End()
						.Group
							.Series()
							.Rotation.RotateByAngleWithDuration(BoosterBonusBonusConstants.OuterWheelId, -2f, 200)			
							.General.Delay(200)
							.Rotation.RotateByAngleWithDuration(BoosterBonusBonusConstants.OuterWheelId, 2f, 150)
							.Wheel.Start(BoosterBonusBonusConstants.OuterWheelId)					
						.Group.End();
				builder.Group.End();
				builder.Group.End();

			}
			else
			{
				builder.Group.Parallel();
				// The box index i is the list position, while UserChoose holds an ItemId. For
				// example, with item ids 5, 7 and 9 and a pick of 7, box_1 gets "win" and box_0
				// and box_2 get "lose".
				for (int i = 0; i < _itemsOnSelectionScreen.Count; i++)
				{
					var boxState = _itemsOnSelectionScreen[i].ItemId == userChoice.UserChoose
						? "win"
						: "lose";
					builder.State.WaitState(string.Format(BoosterBonusBonusConstants.SelectionBoxPattern, i), boxState);
				}
				builder.Group.End();
			}
		
			return builder.Build();
		}
		//Simple show selection screen
		public AbstractIntervalAction BuildClickResponseAnimation(BoosterBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);

			// RoundId 0 marks the response to the wheel round. Any other round skips the wheel
			// stop and the selection screen, and if it is also not game over, the built series is
			// empty.
			if (dto.RoundId == BoosterBonusBonusConstants.UserChoiceForWheelButton)
			{
				// Waits 2000 before stopping, so the wheels started by the click animation keep
				// turning for that long before Wheel.Stop lands them on the server's sectors.
				builder.General.Delay(2000);
				builder.Group.Parallel()
					.Wheel.Stop(BoosterBonusBonusConstants.InnerWheelId, dto.InnerWheelSector)
					.Wheel.Stop(BoosterBonusBonusConstants.OuterWheelId, dto.OuterWheelSector)
				.Group.End();

				// This Parallel stays open through the mode branches below until the Group.End
				// after the win shimmer. The stop sound, the inner "win" state, the outer
				// highlight and the shimmer therefore all run together.
				builder.Group.Parallel()
				.Sound.PlaySound(BoosterBonusBonusConstants.SoundWheelStopId, false)
					.State.WaitState(string.Format(BoosterBonusBonusConstants.InnerWheelTxtPattern, dto.InnerWheelSector), "win");
				if (_sectorTypeMode == SectorTypeMode.ItemsType)
				{
					//In this mode extra fields on out wheel sectors replaced by animations, so exactly addon I can do is to highlight sector
					builder.State.WaitState(string.Format(BoosterBonusBonusConstants.OuterWheelAnimPattern, dto.OuterWheelSector), BoosterBonusBonusConstants.OuterWheelWinItemState);
				}
				else if (_sectorTypeMode == SectorTypeMode.StateType)
				{
					//what item is won? we get item content and take value from multiplier
					var multiplier = (int)_startModel.ItemsOnOuterWheel[dto.OuterWheelSector].Value;
					builder.State.WaitState(string.Format(BoosterBonusBonusConstants.OuterWheelAnimPattern, dto.OuterWheelSector), string.Format(BoosterBonusBonusConstants.OuterWheelWinStatePattern, multiplier));
				}
				builder.State
					.WaitState(BoosterBonusBonusConstants.WinShimerId, "play")
				.Group.End();
				// After 1500, the wheel background sound stops before
				// PrepareAndShowSelectionScreen starts the selection sound.
				builder.General.Delay(1500);
				builder.Sound.StopSound(BoosterBonusBonusConstants.SoundBgId);
				//Then show selection popup
				PrepareAndShowSelectionScreen(dto.ItemsOnSelectionScreen, builder);
			}

			// Checked separately from the RoundId test, so a response with RoundId 0 that is also
			// game over first shows the selection screen and then hides it.
			if (dto.IsGameOver) {
				builder.General.Delay(1500).Sound.StopSound(BoosterBonusBonusConstants.SoundSelectionBgId).Group.Parallel()
					.State.WaitState(BoosterBonusBonusConstants.SelectionPopupId, "hide")
					.State.WaitState(BoosterBonusBonusConstants.RootControlId, "hide")
				.Group.End();
				// Dispatches dto.BoosterReward as given, which is null when the click model was
				// built without a reward.
				builder.Event.DispatchEvent("BoosterBonusRewardGiven", dto.BoosterReward);
			}

			return builder.Build();
		}

		/// <summary>
		/// Fills each box's texts by its list index and then, depending on the mode, either an
		/// extra text or an extra state, so every item needs a non-null BoosterReward. The sound
		/// and the popup's "show" state are added even for a null or empty list, in which case the
		/// box texts and _itemsOnSelectionScreen stay as they were.
		/// </summary>
		private void PrepareAndShowSelectionScreen(IReadOnlyList<BoosterItemDto> items, IAnimationBuilder animationBuilder)
		{
			if (items != null && items.Count > 0)
			{
				_itemsOnSelectionScreen = items;
				for (int i = 0; i < items.Count; i++)
				{
					var item = items[i];
					animationBuilder
						.Text.ChangeText(string.Format(BoosterBonusBonusConstants.SelectionBoxSpinAmountTxtPattern, i), _simpleDigitRangeFormatter.Format(item.BoosterReward.SpinLimit))
						.Text.ChangeText(string.Format(BoosterBonusBonusConstants.SelectionBetTxtPattern, i), _betValueFormatter.Format(item.BoosterReward.TotalBet));
					if (_sectorTypeMode == SectorTypeMode.ItemsType)
					{
						animationBuilder.Text.ChangeText(string.Format(BoosterBonusBonusConstants.SelectionBoxExtraTxtPattern, i), GetFormattedTextForExtraField(item));
					}
					else if(_sectorTypeMode == SectorTypeMode.StateType)
					{
						var itemExtraObjectId = string.Format(BoosterBonusBonusConstants.SelectionBoxItemsExtraPattern, i);
						// For example, a BoosterValue of 2 sets items_extra_i to the state
						// "item_2".
						var itemState = string.Format(BoosterBonusBonusConstants.SelectionBoxItemsStatePattern, item.BoosterReward.BoosterValue);
						animationBuilder.State.ChangeState(itemExtraObjectId, itemState, false);
					}
				}
					
			}
			animationBuilder.Sound.PlaySound(BoosterBonusBonusConstants.SoundSelectionBgId, false);
			animationBuilder.State.WaitState(BoosterBonusBonusConstants.SelectionPopupId, "show");
		}

		private AbstractIntervalAction PrepareAndShowGame(BoosterBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			// Kept for the StateType lookup in BuildClickResponseAnimation.
			_startModel = dto;
			var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);

			for (int i = 0; i < dto.ItemOnInnerWheel.Count; i++)
			{
				builder.Text.ChangeText(string.Format(BoosterBonusBonusConstants.InnerWheelTxtPattern, i), _simpleDigitRangeFormatter.Format(dto.ItemOnInnerWheel[i].Value));
			}

			for (int i = 0; i < dto.ItemsOnOuterWheel.Count; i++)
			{
				var outerMultiplier = dto.ItemsOnOuterWheel[i].Value;
				if (_sectorTypeMode == SectorTypeMode.ItemsType)
				{
					builder.Text.ChangeText(string.Format(BoosterBonusBonusConstants.OuterWheelAnimPattern, i), GetFormattedOuterWheelValue(outerMultiplier));
				}
				else if (_sectorTypeMode == SectorTypeMode.StateType)
				{
					// Uses the same truncation as the win state: 3.0 sets state "item_3", which
					// the click response later turns into "item_3_win" for the won sector.
					var itemType = (int)outerMultiplier;
					builder.State.ChangeState(
						string.Format(BoosterBonusBonusConstants.OuterWheelAnimPattern, i),
						string.Format(BoosterBonusBonusConstants.OuterWheelStatePattern, itemType),
						false
						);
				}
			}

			// A restore applies the saved angles with duration 0, so the wheels appear already
			// turned, and disables the start button as a wheel click would. It then sets the root
			// to "play" and, after 200, opens the selection screen with the start model's items. A
			// fresh start instead shows the root together with the appear sound and then sets it
			// to "play".
			if (dto.State == MiniGameStartState.RestoreState)
			{
				builder.Group.Series()
					.Rotation.RotateByAngleWithDuration(BoosterBonusBonusConstants.OuterWheelId, dto.OuterWheelAngle, 0)
					.Rotation.RotateByAngleWithDuration(BoosterBonusBonusConstants.InnerWheelId, dto.InnerWheelAngle, 0)
					.Button.SetTouchable(BoosterBonusBonusConstants.StartBtnId, false)
					.State.ChangeState(BoosterBonusBonusConstants.StartBtnId, "dis", false)
				.Group.End()
				.State.WaitState(BoosterBonusBonusConstants.RootControlId, "play")
					.General.Delay(200);

				PrepareAndShowSelectionScreen(dto.ItemsOnSelectionScreen, builder);
			}
			else
			{
				builder.Group.Parallel()
					.State.WaitState(BoosterBonusBonusConstants.RootControlId, "show")
					.Sound.PlaySound(BoosterBonusBonusConstants.SoundWheelAppearId, false)
				.Group.End()
				.State.WaitState(BoosterBonusBonusConstants.RootControlId, "play");
			}

			return builder.Build();
		}

		/// <summary>
		/// Virtual so a subclass can change the ItemsType extra text on the selection boxes; the
		/// default formats the booster value.
		/// </summary>
		protected virtual string GetFormattedTextForExtraField(BoosterItemDto item)
		{
			return _simpleDigitRangeFormatter.Format(item.BoosterReward.BoosterValue);
		}

		/// <summary>
		/// Virtual hook for the ItemsType outer sector text; the default formats the sector value
		/// with the simple digit formatter.
		/// </summary>
		protected virtual string GetFormattedOuterWheelValue(double value)
		{
			return _simpleDigitRangeFormatter.Format(value);
		}
	}
}
