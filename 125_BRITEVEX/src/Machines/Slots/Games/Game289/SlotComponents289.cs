/*
 * Defines the component set for game 289 by starting from the default slot components and
 * adjusting them in Register. base.Register runs first, then game-specific panels, a popup and a
 * free-spins sound component are appended, and most standard components are swapped for Enchanted
 * Oz variants through Replace, including the action plan builder component shown above. The
 * replacement bottom panel is also configured with its own presenter factory and exposed under
 * IShowTotalWinInfoProvider.
 */
using System;
// using BRITEVEX.Machines.Slots.Slots; (a namespace the program does not hold; nothing of it is used here)

using GameNRE.Logic.Bonus.EnchantedOz.FreeSpinsModule;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.ActionPlanBuilders;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BalanceActions;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.Base;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.ReelEngineComponents;
using BRITEVEX.Machines.Slots.Components.SoundComponents;
using BRITEVEX.Machines.Slots.Components.Spins;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Games.Game289.Lobby.Entrance;
using BRITEVEX.Machines.Slots.Games.Game289.Slot;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Games.Game289
{
    class SlotComponents289 : DefaultSlotComponents
    {
        public SlotComponents289(ComponentFactory controllerContext, SlotContext slotContext)
            : base(controllerContext, slotContext)
        {
        }


        protected override void Register()
        {
            base.Register();
           
            // The anticipation activator is swapped before the other changes; its output reaches
            // the action plan builder through GameEnvironment.AnticipatorActivator.
            this.Replace<AnticipatorActivatorComponent, EnchantedOzAnticipatorActivatorComponent>();

            // These panels are added alongside the defaults rather than replacing any of them.
            Append<EnchantedOzEmeraldPanelComponent>();
            Append<EnchantedOzFreeSpinsProgressPanelComponent>();
            Append<EnchantedOzFreeSpinsMultiplierPanelComponent>();

            Append<EnchantedOzPopupComponent>();
            Append<FreeSpinsSoundWithStatesComponent>();

            this.Replace<AutospinComponent, EnchantedOzAutospinComponent>();
            this.Replace<IconEnumeratorComponent, EnchantedOzIconEnumeratorComponent>();
            this.Replace<BalanceComponent, EnchantedOzBalanceComponent>();
            this.Replace<FreespinAnimationComponent, EnchantedOzFreespinAnimationComponent>();
            this.Replace<BonusAnimationComponent, EnchantedOzBonusAnimationComponent>();
            
            this.Replace<DefaultStartFreespinPopupComponent, EnchantedOzStartFreespinPopupComponent>();
            this.Replace<RegularSpinAnimationComponent, EnchantedOzRegularSpinAnimationComponent>();
            this.Replace<ActionPlanBuilderComponent, EnchantedOzActionPlanBuilderComponent>();
            
            this.Replace<DefaultBottomPanelComponent, EnchantedOzFaceliftBottomPanelComponent>();
            // Configure targets the replacement type, so it follows the Replace that registers
            // that type.
            Configure<EnchantedOzFaceliftBottomPanelComponent>(c =>
            {
                c.PresenterFactory = new EnchantedOzFaceliftBottomPanelPresenterFactory();
            });
            // The bottom panel component is also registered under IShowTotalWinInfoProvider, so it
            // is found when that interface is requested.
            this.SetAliases(typeof(EnchantedOzFaceliftBottomPanelComponent), typeof(IShowTotalWinInfoProvider));

            this.Replace<EndFreespinPopupComponent, EnchantedOzEndFreespinPopupComponent>();
            this.Replace<ScatterAnimationComponent, EnchantedOzScatterAnimationComponent>();

            
            this.Replace<NInRowPopupComponent, HqNInRowPopupComponent>();

            // The default chain priority controller is swapped for the progressive minigame
            // variant.
            this.Replace<HmbChainPriorityController, HmbChainPriorityProgressiveMinigameController>();
        }
    }
}
