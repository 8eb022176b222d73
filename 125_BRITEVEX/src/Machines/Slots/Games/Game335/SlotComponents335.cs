/*
 * Builds the component set for game 335 from the default slot components by appending, replacing
 * and configuring entries. It adds a start-slot popup and a free-spins popup sound component. It
 * swaps in a divided multi-icon model, reference anticipators, this game's start-free-spins popup,
 * FastCash animation and action-plan builders, a facelift bottom panel and a conditional
 * start-game controller. Both icon renderers get grouped comparers built from the same FastCash
 * comparer data.
 */
using BRITEVEX.Machines.MiniGames;
using BRITEVEX.Machines.MiniGames.Bonus;
using BRITEVEX.Machines.MiniGames.Collector;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Interfaces;
using BRITEVEX.Machines.Slots.Components.Environment;
using BRITEVEX.Machines.Slots.Components.Facelift.RotatingJackpots;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
using BRITEVEX.Machines.Slots.Components.Jackpots;
using BRITEVEX.Machines.Slots.Games.Game335.Slot;
using BRITEVEX.Machines.Slots.Games.Game335.Slot.Facelift;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Info;
using StartSlotPopupComponent = BRITEVEX.Machines.Slots.Components.PopupsComponents.StartSlotPopupComponent;

namespace BRITEVEX.Machines.Slots.Games.Game335
{
    class SlotComponents335 : DefaultSlotComponents
    {
        public SlotComponents335(ComponentFactory controllerContext, Components.Infra.SlotContext slotContext) : base(controllerContext, slotContext)
        { }

        protected override void Configure()
        {
            Append(typeof(StartSlotPopupComponent));
            Append(typeof(Components.FreeSpinsPlayedOnPopupsSoundComponent));

            // Icon names come from the patterns with the icon id substituted, so id 3 maps to
            // "bonus_3" and "bonus_anim_3". The ids are taken from FastCashIconIds across five
            // reels.
            Replace<IconModelComponent, MultiIconDividedModelComponent>
                (c =>
                     {
                         c.IconIndex = FastCashCommon.FastCashIconIds;
                         c.IconStaticPattern = "bonus_{0}";
                         c.IconAnimPattern = "bonus_anim_{0}";
                         c.ReelsCount = 5;
                     });

            Replace(typeof (AnticipatorActivatorComponent), typeof (Components.ReferenceAnticipators.ReferenceAnticipatorsActivatorComponent));
            Replace(typeof (Components.PopupsComponents.DefaultStartFreespinPopupComponent),
                    typeof (CashCowsStartFreeSpinPopupComponent));
            
            // The static and animated renderers share the same comparer infos, so both group icons
            // by the same rules.
            Configure<IconRenderObjectComponent>
                (c => c.SetIconComparerFactory(new GroupIconComparerFactory(FastCashCommon.IconComparerInfos)));
            Replace(typeof(AnimIconRenderObjectComponent), typeof(FastCashAnimIconRenderObjectComponent));
            // This configuration targets the replacing type, so it has to follow the Replace just
            // above.
            Configure<FastCashAnimIconRenderObjectComponent>
                (c => c.SetIconComparerFactory(new GroupIconComparerFactory(FastCashCommon.IconComparerInfos)));
            Replace(typeof(ActionPlanBuilderComponent), typeof(FastCashActionPlanBuilderComponent));

            Append(typeof (FastCashComponent));
            
            Replace(typeof(DefaultBottomPanelComponent), typeof(CashCowsFaceliftBottomPanelComponent));
            // The alias lets anything asking for IBottomPanelTotalWinSettable get the facelift
            // bottom panel.
            SetAliases(typeof(CashCowsFaceliftBottomPanelComponent), typeof(IBottomPanelTotalWinSettable));
            
            Replace(typeof(HmbDefaultStartGameController), typeof(HmbConditionalStartGameController));
        }
    }
}
