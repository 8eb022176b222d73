/*
 * Turns the HighLifeMystery start and click models into animation sequences built with a series
 * AnimationBuilder. ShowGamePreview resets the game node and waits on an external popup event. It
 * then starts the background sound, fills in all item texts in one parallel group and switches to
 * the intro state. The mystery choice shows "?" on its node 0 and gets two copies of every other
 * item's free spin count and multiplier text. BuildClickResponseAnimation hides the unpicked items
 * and reveals the mystery result when slot 4 was picked. It then stops the sound and dispatches
 * the free spins reward and multiplier events.
 */
using System;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Builders;
using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models;
using BRITEVEX.ChooseFsModeBonus.HighLifeMystery.Models;
using static BRITEVEX.ChooseFsModeBonus.HighLifeMystery.HighLifeMysterySuperFSChooseConstants;

namespace BRITEVEX.ChooseFsModeBonus.HighLifeMystery.Builders
{
	using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

	public class HighLifeMysteryActionBuilder : ChooseFsModeBonusActionBuilder
	{
		public override AbstractIntervalAction BuildClickResponseAnimation(ChooseFsModeBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			// The cast expects the data builder to have produced a
			// HighLifeMysteryModeBonusClickModel; any other click model makes it throw
			// InvalidCastException.
			var highLifeMysteryDto = (HighLifeMysteryModeBonusClickModel)dto;
			var builder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);

			// Hides each of the five slots except the picked one; a selected index outside 0..4
			// hides all five.
			for (var i = 0; i < BonusChooseOptionsCount; i++)
			{
				if (i != dto.SelectedItemIndex)
				{
					builder.State.ChangeState(ItemPattern + i, "hide", false);
				}
			}

			// 4 is the same value as MysteryChoiseItemNumber. Only for that pick are the real
			// multipliers and free spin count written to the end nodes. Both mystery nodes then
			// play their transition state in parallel before the sequence goes on.
			if(dto.SelectedItemIndex == 4)
			{
				builder.Text.ChangeText(MysteryChoisePickedItemMultiplierCombination, GetPreviewItemMultiplierText(highLifeMysteryDto.Multipliers));
				builder.Text.ChangeText(MysteryChoisePickedItemFSCounter, highLifeMysteryDto.FreeSpinsRewardDataDto.FreeSpins.ToString());

				builder.Group.Parallel(ParallelType.WaitForAll);
				builder.State.WaitState(MysteryChoiseMultipliersNode, MysteryChoiseMultipliersAnimId);
				builder.State.WaitState(MysteryChoiseFSCountNode, MysteryChoiseMultipliersAnimId);
				builder.Group.End();
			}

			// The delay and everything after it run for every pick, so the reward events come
			// after any reveal.
			builder.General.Delay(AnimationDelay);
			builder.Sound.StopSound(SoundBgId);
			// The reward DTO is null when the play response had no complete combination.
			builder.Event.DispatchEvent("BonusGameFreeSpinsGiven",
										highLifeMysteryDto.FreeSpinsRewardDataDto);
			builder.Event.DispatchEvent(HighLifeFSBonusWithMultipliersEvent,
										 highLifeMysteryDto.Multipliers);

			return builder.Build();
		}

		protected override AbstractIntervalAction ShowGamePreview(ChooseFsModeBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			var highLifeMysteryDto = (HighLifeMysterySuperFsStartModel)dto;
			var builder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);

			// The series blocks on the ShowPopupExternalRequest event below and passes it the
			// first preview item's free spin amount, so PreviewItems must hold at least one
			// element.
			builder.State.ChangeState(GameId, "default", false);

			//Flow Control
			builder.Event.DispatchAndWaitEvent("ShowPopupExternalRequest", highLifeMysteryDto.PreviewItems[0].FsAmount, false);

			builder.Sound.PlaySound(SoundBgId, false);

			//Layout - All 5 items Displayed with actions
			builder.Group.Parallel(ParallelType.WaitForAll);

			// Node 0 of the mystery counters holds the "?" placeholder and the loop fills nodes
			// from 1 upward, so the two never write the same node.
			AddSymbolToMysteryChoise(builder);
			for (var i = 0; i < highLifeMysteryDto.PreviewItems.Count; i++)
			{
				builder.Text.ChangeText(FsCountPattern + i, highLifeMysteryDto.PreviewItems[i].FsAmount.ToString());
				builder.Text.ChangeText(MultipliersPattern + i, GetPreviewItemMultiplierText(highLifeMysteryDto.PreviewItems[i].Multipliers));

				// Passing the preview count as the offset places each item's second copy in a run
				// of mystery nodes that starts right after the first run.
				AddItemMultipliersToMysteryChoise(builder, highLifeMysteryDto.PreviewItems[i], highLifeMysteryDto.PreviewItems.Count);
			}

			builder.Group.End();

			builder.State.ChangeState(GameId, "intro", false);

			return builder.Build();
		}

		private void AddSymbolToMysteryChoise(IAnimationBuilder builder)
		{
			var itemChoiseMultiplierTxtNode = MysteryMultipliersPattern + 0;
			var itemChoiseFSCounterTxtNode = FS_Counter_Pattern + 0;
			builder.Text.ChangeText(itemChoiseMultiplierTxtNode, MysteryChoiseSymbol);
			builder.Text.ChangeText(itemChoiseFSCounterTxtNode, MysteryChoiseSymbol);
		}

		/// <summary>
		/// Example with four preview items whose PreviewItemId values are 0..3. Item 0 writes
		/// multi_counter_1 and multi_counter_5, and item 3 writes multi_counter_4 and
		/// multi_counter_8; FS_counter_ follows the same scheme. Together they fill nodes 1..8 of
		/// the nine. The ids are server itemIds, so different ids shift these nodes.
		/// </summary>
		private void AddItemMultipliersToMysteryChoise(IAnimationBuilder builder, PreviewItemCombination itemCombination, int nonMisteryChoisesCount)
		{
			//Mystery Choise has 9 nodes for multiplier text. This will add to the first 4 items into corresponding items in the first serie and last 4 to the last serie
			//Item nodes diues to their drawing order.
			var previewItemId = itemCombination.PreviewItemId + MysteryChoiseCounterOffSet;
			var secondSerieNodesOffset = previewItemId + nonMisteryChoisesCount;
			var itemChoiseMultiplierTxtNode = MysteryMultipliersPattern + previewItemId;
			var itemChoiseMultiplierTxtNodeGiantChoise = MysteryMultipliersPattern + secondSerieNodesOffset;
			var itemChoiseFSCounterTxtNode = FS_Counter_Pattern + previewItemId;
			var itemChoiseFSCounterTxtNodeGiantChoise = FS_Counter_Pattern + secondSerieNodesOffset;

			builder.Text.ChangeText(itemChoiseMultiplierTxtNode, GetPreviewItemMultiplierText(itemCombination.Multipliers));
			builder.Text.ChangeText(itemChoiseMultiplierTxtNodeGiantChoise, GetPreviewItemMultiplierText(itemCombination.Multipliers));
			builder.Text.ChangeText(itemChoiseFSCounterTxtNode, itemCombination.FsAmount.ToString());
			builder.Text.ChangeText(itemChoiseFSCounterTxtNodeGiantChoise, itemCombination.FsAmount.ToString());
		}

		/// <summary>
		/// Exactly three multipliers give "x1, x2, x3" for {1,2,3}; any other length shows only the
		/// first value, so {5} gives "x5".
		/// </summary>
		private static string GetPreviewItemMultiplierText(int[] multipliers)
		{
			return multipliers.Length != 3 ? string.Format(SuperPreviewItemSingleMultiplierTxtPattern, multipliers[0]) : string.Format(SuperPreviewItemMultiplierTxtPattern, multipliers[0], multipliers[1], multipliers[2]);
		}
	}
}
