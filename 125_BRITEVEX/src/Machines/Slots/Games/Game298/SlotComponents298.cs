/*
 * Configures the component set for game 298 on top of the defaults. Each Replace names a default
 * component type and the type used for this game, mostly free-fall variants and the CrystalSpells
 * components. Append adds free-spin sounds with states, respin recovery and the progress
 * component, and the in-a-row popup is removed. The free-fall bottom panel gets a skip presenter
 * factory through Configure.
 */
using SF.Common.Const;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using BRITEVEX.Machines.Slots.Components.Canvas;
using BRITEVEX.Machines.Slots.Components.Factory;
using BRITEVEX.Machines.Slots.Components.Foreground;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Other;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.FreeFallSlot.Components;
using BRITEVEX.Machines.Slots.Games.Game298.Slot;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Games.Game298
{
    internal class SlotComponents298 : DefaultSlotComponents
    {
        public SlotComponents298(ComponentFactory controllerContext, SlotContext slotContext) : base(controllerContext, slotContext)
        {
        }

        protected override void Configure()
        {
            // Installs the component that builds CrystalSpellsActionPlanBuilder and its particle
            // animator.
            Replace(typeof(ActionPlanBuilderComponent), typeof(CrystalSpellsActionPlanBuilderComponent));
            Replace(typeof(DefaultStartFreespinPopupComponent), typeof(AdditionalStartFreespinPopupComponent));
            Replace(typeof(ReelEngineComponent), typeof(FreeFallReelEngineComponent));
            Replace(typeof(EmotionsGameComponent), typeof(FreeFallEmotionsComponent));
            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftFreeFallSkipBottomPanelComponent));
            Configure<FaceliftFreeFallSkipBottomPanelComponent>(c =>
            {
                c.PresenterFactory = new FaceliftSkipBottomPanelPresenterFactory();
            });

            Append(typeof(FreeSpinsSoundWithStatesComponent));
            Append(typeof(RespinRecoveryComponent));
            Remove(typeof(NInRowPopupComponent));
            Append(typeof(CrystalSpellsProgressComponent));
            // Bonus icons get their per-column nodes from this model.
            Replace(typeof(IconModelComponent), typeof(CrystalSpellsIconModelComponent));
            Replace(typeof(BRITEVEX.Machines.Slots.Components.BalanceComponent), typeof(BRITEVEX.Machines.Slots.FreeFallSlot.Components.BalanceComponent));
            // Uses the game's own spin request handling, which also raises the spin-response
            // event.
            Replace(typeof(BRITEVEX.Machines.Slots.Components.GameStateMachineComponent), typeof(CrystalSpellsGameStateMachineComponent));
            Replace(typeof(BRITEVEX.Machines.Slots.Components.Animations.FreespinAnimationComponent), typeof(BRITEVEX.Machines.Slots.FreeFallSlot.Components.Animations.FreespinAnimationComponent));
            Replace(typeof(BRITEVEX.Machines.Slots.Components.Animations.RegularSpinAnimationComponent), typeof(BRITEVEX.Machines.Slots.FreeFallSlot.Components.Animations.RegularSpinAnimationComponent));
            Replace(typeof(MegaWinPopupComponent), typeof(FreeFallMegaWinPopupComponent));
        }
    }
}
