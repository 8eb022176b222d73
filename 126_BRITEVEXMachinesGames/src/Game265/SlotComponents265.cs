/*
 * Assembles the component set for game 265 by starting from the default slot components and
 * swapping in game-specific ones. Each Replace puts a custom subclass where a default one would be
 * used. Append adds extra components, and SetAliases lets one component also be resolved by other
 * types. Configure is the single place where all of this is declared, so the order of Remove,
 * Append and SetAliases here decides which implementation answers each type.
 */
using BRITEVEX.Machines.Games.Game265.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game265.Slot;
using BRITEVEX.Machines.Games.Game265.Slot.FakeReels;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.Promotions.Common;
using BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game265
{
    internal class SlotComponents265 : DefaultSlotComponents
    {
        public SlotComponents265(ComponentFactory controllerContext, SlotContext slotContext) : base(controllerContext, slotContext)
        {
        }

        protected override void Configure()
        {
            Replace(typeof(DefaultBottomPanelComponent), typeof(LovePandaFaceliftBottomPanelComponent));

            Replace(typeof(IconModelComponent), typeof(LovePandaIconModelComponent));
            Replace(typeof(AnticipatorActivatorComponent), typeof(SeparateAnticipationIconActivatorComponent));

            // This component installs the builder that also counts icon 1 as a bonus icon.
            Replace(typeof(ActionPlanBuilderComponent), typeof(LovePandaActionPlanBuilderComponent));
            Replace(typeof(GameStateMachineComponent), typeof(LovePandaGameStateMachineComponent));
            Replace(typeof(DefaultStartFreespinPopupComponent), typeof(AdditionalStartFreespinPopupComponent));
            Replace(typeof(FreespinAnimationComponent), typeof(LovePandaFreeSpinAnimationComponent));
            // The end-bonus handler and the balance component below work as a pair. One turns a
            // room 1 bonus result into extra free spins, and the other skips applying the matching
            // bonus 1 win to the balance.
            Replace(typeof(EndBonusCompositeEventHandler), typeof(LovePandaEndBonusEventHandler));

            Replace(typeof(BalanceComponent), typeof(LovePandaBalanceComponent));
            Replace(typeof(EndFreespinPopupComponent), typeof(LovePandaEndFreespinPopupComponent));
            
            Append(typeof(FreeSpinsRegularSoundComponent));

            // The existing IIgnoreBonusGame registration is removed first. The appended
            // start-bonus component is then aliased to both StartBonusGameComponent and
            // IIgnoreBonusGame, so a single instance answers to all three types.
            Remove(typeof(IIgnoreBonusGame));
            Append(typeof(LovePandaStartBonusGameComponent));
            SetAliases(typeof(LovePandaStartBonusGameComponent), typeof(StartBonusGameComponent), typeof(IIgnoreBonusGame));

            // The fake reels use an inverted reel order rule and the PrevAndNextRule mode. They
            // also use the game's own rules config with default reel set and rules chain builders.
            Replace<IconEnumeratorComponent, LovePandaFakeReelsIconEnumeratorComponent>(c => c.Config = new FakeReelsConfig(new ReelsConfigProvider(new InvertedReelsOrderRule()), new LovePandaRulesConfigProvider(), new DefaultReelSetBuilder(), new DefaultRulesChainBuilder(), ReelsModeType.PrevAndNextRule));
            
            // A stub bet range is appended and aliased to IBetRange so that consumers of that
            // interface resolve it.
            Append(typeof(StubBetRangeComponent));
            SetAliases(typeof(StubBetRangeComponent), typeof(IBetRange));

            Append<BasicPromotionPanelComponent<StickyWildsPromotionRepository>>();
            Replace(typeof(StickyWildsPromotionComponent), typeof(LovePandaStickyWildsPromotionComponent));
        }
    }
}
