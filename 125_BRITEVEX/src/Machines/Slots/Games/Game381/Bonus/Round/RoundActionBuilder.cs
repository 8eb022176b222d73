/*
 * Builds the interval actions that animate each phase of the pick bonus: start, restore, click
 * response and finish. Each builder casts the base view and DTO to RoundView and BonusDto, so it
 * needs those concrete types. A pick is split in two steps. The click itself plays nothing, and
 * the response animation then reveals the selected item's multiplier, flies it to the plank and
 * shows the new total. Restore redraws every item with its stored value, and finish sets the prize
 * pool text and then reveals the dimmed items.
 */
using System;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.AnimationActions.Transform;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;
using BRITEVEX.Machines.MiniGames.Common.ItemInfoBuilder.Dtos;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Slots.Games.Game381.Bonus.Round
{
	public class RoundActionBuilder : BonusActionBuilderBase
	{
		private readonly RangeFormatContainer _container;

		public RoundActionBuilder(RangeFormatContainer container)
		{
			_container = container;
		}

		/// <summary>
		/// Waits for the round view's "transition" and then "show" states before starting the
		/// background sound. The state machine is looked up through Scene.FindByControl when the
		/// action runs, not taken from the cast view.
		/// </summary>
		public override AbstractIntervalAction BuildStartAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto)
		{
			var view = (RoundView)bonusView;

			return new SeriesAction(
				new WaitStateAction("transition", new StateMachineSource(() => bonusView.Scene.FindByControl<RoundView>().StateMachine)),
				new WaitStateAction("show", new StateMachineSource(() => bonusView.Scene.FindByControl<RoundView>().StateMachine)),
				new ChangeStateAction("play", () => view.BackgroundSound.StateMachine)
			);
		}

		/// <summary>
		/// Zero-length on purpose: all visible feedback for a pick comes from
		/// BuildResponseAnimation once the response DTO exists.
		/// </summary>
		public override AbstractIntervalAction BuildItemClickAnimation(BonusViewBase bonusView, int selectedIndex, BonusDtoBase bonusDtoBase)
		{
			return new EmptyIntervalAction(0);
		}

		/// <summary>
		/// Item restoration, the wait for "show" and the background sound all start together, not
		/// one after another.
		/// </summary>
		public override AbstractIntervalAction BuildRestoreAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto)
		{
			var view = (RoundView)bonusView;
			return new ParallelInterval(
				this.GetItemRestoreActions(bonusView, bonusGameDto),
				new WaitStateAction("show", new StateMachineSource(() => bonusView.Scene.FindByControl<RoundView>().StateMachine)),
				new ChangeStateAction("play", () => view.BackgroundSound.StateMachine)
			);
		}

		public override AbstractIntervalAction BuildResponseAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto)
		{
			return this.GetItemClickActions(bonusView, bonusGameDto);
		}

		/// <summary>
		/// First sets the prize pool text while its "anim" state runs and returns to "default".
		/// Then it reveals the dimmed items, waits for DimTimer and stops the background sound by
		/// setting it to "default".
		/// </summary>
		public override AbstractIntervalAction BuildFinishAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto)
		{
			var dto = (BonusDto) bonusGameDto;
			var view = (RoundView)bonusView;
			var finishAnimationActions = new SeriesAction(
				new ParallelInterval(
					new ChangeTextAction(this._container.Format(dto.PrizePoolAmount), () => view.PrizePool, isLocalized: false),
						new SeriesAction(
							new WaitStateAction("anim", new StateMachineSource(() => view.PrizePool.StateMachine)),
					        new ChangeStateAction("default", () => view.PrizePool.StateMachine)
			            )
				),
				this.GetItemEndActions(bonusView, bonusGameDto),
				new DelayAction((float)(int)view.DimTimer),
			    new ChangeStateAction("default", () => view.BackgroundSound.StateMachine)
			);

			return finishAnimationActions;
		}

		private AbstractIntervalAction GetItemRestoreActions(BonusViewBase bonusView, BonusDtoBase bonusGameDto)
		{
			var dto = (BonusDto)bonusGameDto;
			var view = (RoundView)bonusView;
			var parallelBuilder = ParallelActionBuilder.CreateActionBuilder();

			// Every item gets its stored value as "x" plus the value, for example "x3", along with
			// its "static" state. It is also re-enabled, which needs each item node to be an
			// AbstractButtonNode. A start DTO has an empty array, so nothing runs for it.
			foreach (var itemInfo in dto.ItemInfos)
			{
				parallelBuilder.Add(new SeriesAction(
					new ChangeTextAction($"x{itemInfo.Value}", () => view.Items[itemInfo.Id], isLocalized: false),
					new ChangeStateAction("static", () => view.Items[itemInfo.Id].StateMachine),
					new FuncIntervalAction(() => ((AbstractButtonNode)view.Items[itemInfo.Id]).Disabled = false)
				));
			}
			return parallelBuilder.Build();
		}

		private AbstractIntervalAction GetItemClickActions(BonusViewBase bonusView, BonusDtoBase bonusGameDto)
		{
			var dto = (BonusDto)bonusGameDto;
			var view = (RoundView)bonusView;
			var summaryBuilder = SeriesActionBuilder.CreateActionBuilder();

			// FindIndex returns -1 when no item is marked Selected. In that case the series below
			// is built empty. Only the first selected item is animated.
			var selectedItemIndex = Array.FindIndex(dto.ItemInfos, itemInfo => itemInfo.Selected);

			if (selectedItemIndex > -1)
			{
				var selectedItem = dto.ItemInfos[selectedItemIndex];
				// Steps in order: show the value on the item and play its "win" state with sound,
				// then move the flyer onto the item's pin center and give it the same text.
				// Finally fly it at Constants.MultiplierFlySpeed to the target pin while its sound
				// plays. The move is created inside a lambda, so it reads the flyer's position at
				// run time.
				summaryBuilder.Add(new AbstractIntervalAction[]
				{
					new ChangeTextAction($"x{selectedItem.Value}", () => view.Items[selectedItem.Id], isLocalized: false),
					new ParallelInterval(
						new WaitStateAction("win", new StateMachineSource(() => view.Items[selectedItem.Id].StateMachine)),
						new PlaySoundViaStatesAction("play", "default", () => view.ItemWinSound)
					),
					new ChangePositionAction(() => view.MultiplierFlyer, () => view.ItemPinCenters[selectedItem.Id]),
					new ChangeTextAction($"x{selectedItem.Value}", () => view.MultiplierFlyer, isLocalized: false),
					new ParallelInterval(
						new SeriesAction(
							new ChangeStateAction("anim", () => view.MultiplierFlyer.StateMachine),
							new GCFriendlyLazyAction(() => ActionHelpers.GetMoveConstantSpeedAction(view.MultiplierFlyer,
									view.TargetFlyPinCenter, Constants.MultiplierFlySpeed)
							)
						),
						new PlaySoundViaStatesAction("play", "default", () => view.FlyingMultiplierSound)
					)
				});

				var afterFlyBuilder = ParallelActionBuilder.CreateActionBuilder();
				// The item's idle "anim" state and its sound run only while the round is not
				// finishing.
				if (!dto.BonusGameState.HasFlag(BonusGameState.Finish))
				{
					afterFlyBuilder.Add(new WaitStateAction("anim", new StateMachineSource(() => view.Items[selectedItem.Id].StateMachine)));
					afterFlyBuilder.Add(new PlaySoundViaStatesAction("play", "default", () => view.ItemAnimationSound));
				}

				// The flyer resets while the plank text changes to the total after
				// MultiplierTimer. Convert.ToInt32 of the negated Finish flag picks the plank
				// state. A round still in play plays "win1", a finishing round plays "win0", and
				// either one then returns to "default".
				afterFlyBuilder.Add(
					new ParallelInterval(
						new ChangeStateAction("default", () => view.MultiplierFlyer.StateMachine),
						new SeriesAction(
							new DelayAction((float)(int)view.MultiplierTimer),
							new ChangeTextAction($"x{dto.TotalMultiplier}", () => view.Plank, isLocalized: false)
						),
						new SeriesAction(
							new ParallelInterval(
								new WaitStateAction($"win{Convert.ToInt32(!dto.BonusGameState.HasFlag(BonusGameState.Finish))}", new StateMachineSource(() => view.Plank.StateMachine)),
								new PlaySoundViaStatesAction("play", "default", () => view.PlankSound)
							),
							new ChangeStateAction("default", () => view.Plank.StateMachine)
						)
					)
				);

				summaryBuilder.Add(afterFlyBuilder.Build());
			}

			return summaryBuilder.Build();
		}

		/// <summary>
		/// Only items whose state has the Dim flag are animated. Every other item keeps its current
		/// look.
		/// </summary>
		private AbstractIntervalAction GetItemEndActions(BonusViewBase bonusView, BonusDtoBase bonusGameDto)
		{
			var dto = (BonusDto)bonusGameDto;
			var view = (RoundView)bonusView;
			var parallelBuilder = ParallelActionBuilder.CreateActionBuilder();

			foreach (var itemInfo in dto.ItemInfos)
			{
				if (itemInfo.ItemState.HasFlag(ItemInfoState.Dim))
				{
					// The Win flag converts to 1 or 0, so a dimmed winning item plays "dim1" and a
					// dimmed losing one plays "dim0".
					var stateName = $"dim{Convert.ToInt32(itemInfo.ItemState.HasFlag(ItemInfoState.Win))}";
					parallelBuilder.Add(new SeriesAction(
						new ChangeTextAction($"x{itemInfo.Value}", () => view.Items[itemInfo.Id], isLocalized: false),
						new WaitStateAction(stateName, new StateMachineSource(() => view.Items[itemInfo.Id].StateMachine))
					));
				}
			}

			return parallelBuilder.Build();
		}
	}
}
