/*
 * Sets up this game's component list on top of DefaultSlotComponents. Configure appends the respin
 * recovery, state-driven free spin sound, start game requestor and welcome sound components. It
 * swaps many default components for free-fall or game-specific types, including the action plan
 * builder and icon model. It also sets a presenter factory on the substituted bottom panel and
 * removes the N-in-row popup component.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.FreeFallSlot.Components;
using GameStateMachineComponent = BRITEVEX.Machines.Slots.Components.GameStateMachineComponent;
using BRITEVEX.Machines.Slots.FreeFallSlot.Components.Animations;
using BRITEVEX.Machines.Slots.Games.Game325.Slot;
using BRITEVEX.Machines.Slots.Info;
using FreespinAnimationComponent = BRITEVEX.Machines.Slots.Components.Animations.FreespinAnimationComponent;
using RegularSpinAnimationComponent = BRITEVEX.Machines.Slots.Components.Animations.RegularSpinAnimationComponent;
using BalanceComponent = BRITEVEX.Machines.Slots.Components.BalanceComponent;

namespace BRITEVEX.Machines.Slots.Games.Game325
{
    class SlotComponents325 : DefaultSlotComponents
    {
        public SlotComponents325(ComponentFactory controllerContext, SlotContext slotContext) : base(controllerContext, slotContext)
        {
        }

        protected override void Configure()
        {
            Append(typeof(DragonLoreRespinRecoveryComponent));
            Append(typeof(FreeSpinsSoundWithStatesComponent));
            Append(typeof(StartGameRequestorComponent));
            Append(typeof(WelcomeSoundComponent));
            // DragonLoreActionPlanBuilderComponent casts the reel engine to FreeFallReelsEngine,
            // which matches FreeFallReelEngineComponent named on the next line.
            Replace(typeof(ActionPlanBuilderComponent), typeof(DragonLoreActionPlanBuilderComponent), false);
            Replace(typeof(ReelEngineComponent), typeof(FreeFallReelEngineComponent), false);
            Replace(typeof(EmotionsGameComponent), typeof(FreeFallEmotionsComponent), false);
            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftFreeFallSkipBottomPanelComponent), false);
            // The configuration targets FaceliftFreeFallSkipBottomPanelComponent, the type given
            // on the line above, and assigns it a new presenter factory.
            Configure<FaceliftFreeFallSkipBottomPanelComponent>(c => 
            {
                c.PresenterFactory = new FaceliftSkipBottomPanelPresenterFactory();
            });
            Replace(typeof(IconModelComponent), typeof(DragonLoreIconModelComponent), false);
            Replace(typeof(BalanceComponent), typeof(FreeFallSlot.Components.BalanceComponent), false);
            Replace(typeof(GameStateMachineComponent), typeof(GameStateMachineWithRecoveryComponent), false);
            Replace(typeof(FreespinAnimationComponent), typeof(FreeFallSlot.Components.Animations.FreespinAnimationComponent), false);
            Replace(typeof(RegularSpinAnimationComponent), typeof(FreeFallSlot.Components.Animations.RegularSpinAnimationComponent), false);
            Replace(typeof(MegaWinPopupComponent), typeof(FreeFallMegaWinPopupComponent), false);
            Replace(typeof(HmbChainPriorityController), typeof(HmbChainPriorityFreefallController), false);
            // NInRowPopupComponent is taken out of the list entirely rather than replaced.
            Remove(typeof(NInRowPopupComponent));
        }
    }
}
