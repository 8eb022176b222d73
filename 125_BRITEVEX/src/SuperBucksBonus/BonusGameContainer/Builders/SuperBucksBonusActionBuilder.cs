/*
 * Turns the SuperBucks start, restore and click replies into animation series built with
 * AnimationBuilder. Start and restore share one preview, which writes each free-spin mode's
 * multiplier and amount into indexed text objects and then waits for the game's intro state. A
 * click waits for the chosen item's win state. The click response then dispatches a free-spins
 * reward event built from the mode picked by the play reply's selected item id.
 */
using BonusGame.Api.Model.Dto;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.ModelV2;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.SuperBucksBonus.BonusGameContainer.Models;
using System.Linq;

namespace BRITEVEX.SuperBucksBonus.BonusGameContainer.Builders
{
	using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

	public class SuperBucksBonusActionBuilder : IMinigameActionBuilder<MiniGameStartV2Model<SuperBucksBonusPreviewModel>, MiniGameClickV2Model<SuperBucksBonusPreviewModel, SuperBucksBonusPlayModel>>
	{
		/// <summary>
		/// Kept only to be passed into the reward that the click response dispatches.
		/// </summary>
		private readonly BonusGameData _bonusGameData;

		public SuperBucksBonusActionBuilder(BonusGameData bonusGameData, object additionalInfo)
		{
			this._bonusGameData = bonusGameData;
		}

		public AbstractIntervalAction BuildStartAnimation(MiniGameStartV2Model<SuperBucksBonusPreviewModel> dto, IActionFactoryContainer actionFactoryContainer)
		{
			return this.ShowGamePreview(dto.Dto, actionFactoryContainer);
		}

		/// <summary>
		/// Restore builds the same preview as start, so a resumed game shows the same mode labels.
		/// </summary>
		public AbstractIntervalAction BuildRestoreAnimation(MiniGameStartV2Model<SuperBucksBonusPreviewModel> dto, IActionFactoryContainer actionFactoryContainer)
		{
			return this.ShowGamePreview(dto.Dto, actionFactoryContainer);
		}

		public AbstractIntervalAction BuildClickResponseAnimation(MiniGameClickV2Model<SuperBucksBonusPreviewModel, SuperBucksBonusPlayModel> dto, IActionFactoryContainer actionFactoryContainer)
		{
			// selectedItemId is used as a position in the freeSpinModes array, not matched against
			// mode ids. For example, 2 reads the amount and multiplier of freeSpinModes[2] into an
			// AddFreeSpins reward.
			var choiceData = dto.PlayDto.selectedItemId;
			var rewardData = new BonusFreeSpinsRewardDataDto(this._bonusGameData, dto.PreviewDto.freeSpinModes[choiceData].amount, dto.PlayDto.roundId,
				null, 0, 0, BonusFreeSpinsRewardDataTypes.AddFreeSpins, 0, null, 0, dto.PreviewDto.freeSpinModes[choiceData].multiplier);

			var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
			animationBuilder.Event.DispatchEvent("BonusGameFreeSpinsGiven", rewardData);
            return animationBuilder.Build();
		}

		/// <summary>
		/// UserChoose is appended to the item prefix, so a choice of 3 waits for object item_3 to
		/// reach its win state.
		/// </summary>
		public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
		{
			var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
			animationBuilder.State.WaitState(SuperBucksBonusConstants.ItemPattern + userChoice.UserChoose, "win");

			return animationBuilder.Build();
		}

		protected virtual AbstractIntervalAction ShowGamePreview(SuperBucksBonusPreviewModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

			// Each index from 0 to Length minus one is looked up by mode id, so the order of modes
			// in the array does not matter. An index with no matching id is skipped, and with
			// duplicate ids only the first one is shown. Example: a mode with id 1, amount 10 and
			// multiplier 3 sets multiplier_1 and multiplier_anim_1 to "3" and sets amount_1 and
			// amount_anim_1 to "10".
			for (var freeSpinModeIndex = 0; freeSpinModeIndex < dto.freeSpinModes.Length; freeSpinModeIndex++)
			{
				SuperBucksBonusFreeSpinModesModel freeSpinModesModel = dto.freeSpinModes
					.Where(o => o.id == freeSpinModeIndex)
					.FirstOrDefault();

				if (freeSpinModesModel != null)
				{
					animationBuilder.Text.ChangeText(SuperBucksBonusConstants.MultiplierPattern + freeSpinModeIndex, freeSpinModesModel.multiplier.ToString());
					animationBuilder.Text.ChangeText(SuperBucksBonusConstants.AmountPattern + freeSpinModeIndex, freeSpinModesModel.amount.ToString());

					animationBuilder.Text.ChangeText(SuperBucksBonusConstants.MultiplierAnimPattern + freeSpinModeIndex, freeSpinModesModel.multiplier.ToString());
					animationBuilder.Text.ChangeText(SuperBucksBonusConstants.AmountAnimPattern + freeSpinModeIndex, freeSpinModesModel.amount.ToString());
				}
			}

			// Comes after every text change in the series, so the intro wait starts once all
			// labels are set.
			animationBuilder.State.WaitState(SuperBucksBonusConstants.GameId, "intro");

			return animationBuilder.Build();
		}
	}
}
