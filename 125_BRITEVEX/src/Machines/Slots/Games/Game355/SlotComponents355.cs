/*
 * Sets up the component list for game 355 by swapping default components for game-specific ones,
 * dropping some, appending extras and adjusting settings through configuration callbacks. It adds
 * the three super-stack components, a welcome bonus flow with its sound, a separate freespin sound
 * component, and a start bonus component aliased to two bonus types. It also wires the game
 * constants into the icon model factory and the icon comparer.
 */
using Monosyne.Components;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.IconModels;
using BRITEVEX.Machines.Slots.Games.Game355.Slot;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.Bonus;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.FreeSpins;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.RegularSpins;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.SuperStack;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Components.ReferenceAnticipators;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Slots.Games.Game355
{
	public class SlotComponents355 : DefaultSlotComponents
	{
		public SlotComponents355(ComponentFactory controllerContext, SlotContext slotContext) : base(controllerContext, slotContext)
		{
		}

		/// <summary>
		/// Configure all dependencies
		/// </summary>
		protected override void Configure()
		{
			#region Midlayers

			Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponentOld), false);

			#endregion

			#region ActionPlan

			Remove(typeof(ActionPlanBuilderComponent));

			#endregion

			#region Popups

			Replace(typeof(DefaultStartFreespinPopupComponent), typeof(LegendOfElementsStartFreespinPopupComponent), false);
			Replace<EndFreespinPopupComponent, SeparatedEndFreespinsPopupComponent>(c => c.WinAmountCalculator = FreeSpinWinAmountCalculator.CalculateDefault, throwIfAbsent: false);

			//separated freespin sound
			Append(typeof(FreeSpinsSoundWithStatesComponent));

			#endregion

			Configure<IconModelComponent>(c =>
			{
				c.IconsPathMode = ScenePathMode.Deep;
				c.SoundsPathMode = ScenePathMode.Deep;
				// Per-reel icon models cover the reels listed in ReelsArray (0 to 5) with the
				// "bonus_{0}" pattern, so changing the reel count means updating that array.
				c.SetIconModelFactory(new PerReelIconModelFactory(new PerReelIconParam(0, "bonus_{0}", string.Empty, LegendOfElementsConstants.ReelsArray)));
			});

			#region Animations

			Replace(typeof(FreespinAnimationComponent), typeof(LegendOfElementsFreeSpinAnimationComponent), false);
			Replace(typeof(RegularSpinAnimationComponent), typeof(LegendOfElementsRegularSpinAnimationComponent), false);
			Remove(typeof(ScatterAnimationComponent));
			Replace(typeof(BonusAnimationComponent), typeof(LegendOfElementsBonusAnimationComponent), false);
			// The action builder caches super-stack descriptions from events and hands them to the
			// action source, which loads and animates the popup; the data builder is appended
			// alongside them.
			Append(typeof(LegendOfElementsSuperStackDataBuilderComponent));
			Append(typeof(LegendOfElementsSuperStackActionBuilderComponent));
			Append(typeof(LegendOfElementsSuperStackActionSourceComponent));

			#endregion

			#region Game logic

			Append(typeof(LegendOfElementsWelcomeBonusGameComponent));
			Append(typeof(LegendOfElementsWelcomeSoundComponent));
			Replace(typeof(EmotionsGameComponent), typeof(CommonEmotionsGameComponent), false);

			#endregion

			//Anticipators
			Replace<AnticipatorActivatorComponent, ReferenceAnticipatorsActivatorComponent>(c => c.Optimizer = new AllAnticipatorsOptimizer(), throwIfAbsent: false);
			Replace(typeof(IconEnumeratorComponent), typeof(LegendOfElementsSmartFakeReelsIconEnumeratorComponent), false);

			// IIgnoreBonusGame is removed first; then the game's start bonus component is appended
			// and given aliases for StartBonusGameComponent and IIgnoreBonusGame, so one component
			// stands under both types.
			Remove(typeof(IIgnoreBonusGame));
			Append(typeof(LegendOfElementsStartBonusGameComponent));
			SetAliases(typeof(LegendOfElementsStartBonusGameComponent), new[] { typeof(StartBonusGameComponent), typeof(IIgnoreBonusGame) });
			Replace(typeof(EndBonusCompositeEventHandler), typeof(LegendOfElementsEndBonusEventHandler), false);

			// The comparer groups come from IconComparerInfos, a single group holding the id 0
			// that is compared with CompareIconsY.
			Configure<IconRenderObjectComponent>(c => c.SetIconComparerFactory(new GroupIconComparerFactory(LegendOfElementsConstants.IconComparerInfos)));

			Configure<NInRowPopupComponent>(c=>c.ShowDuringFreeSpins = false);
		}
	}
}
