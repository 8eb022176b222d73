/*
 * Overrides three presenters of the default facelift bottom panel factory for Rapid Fire. It
 * builds a total-win presenter whose end-of-spin behavior depends on a collected-jackpot check, an
 * autospin presenter offered only the leading autospin values, and a DisableOnFs max-bet
 * presenter. The check is built from the FeaturesEventDto that
 * RapidFireFaceliftBottomPanelComponent stores.
 */
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Game364.Slot.BottomPanel
{
    class RapidFireFaceliftBottomPanelPresenterFactory : DefaultFaceliftBottomPanelPresenterFactory
    {
        public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
        {
            // GetConditionalEndSpinFactory is passed as a method, not as a built command, so a new
            // check can be created on each invocation, reading the component's DTO at that time.
            return new ConditionalEndSpinTotalWinInfoPresenter(
                BottomPanel,
                BottomPanelComponent,
                BottomPanel.FramePulse,
                BetManager,
                GetConditionalEndSpinFactory);
        }

        public override IBottomPanelButtonsPresenter CreateAutoSpinPresenter()
        {
            // TakeWhile stops at the first value with SpinUntilBonus set and drops every value
            // after it, not only the flagged ones. For example, [10, 50, until-bonus, 100] yields
            // [10, 50].
            return new AutoSpinPresenter(
                ItemFactory,
                BottomPanel,
                BottomPanelComponent,
                AutospinFeature.GetAutospinValues(GameId).TakeWhile(value => !value.SpinUntilBonus).ToArrayOrSelf(),
                AutospinFeature,
                MachinesEventAggregator,
                GameEnvironment.SlotState);
        }

        public override IBottomPanelButtonsPresenter CreateMaxBetPresenter(MaxBetTooltipBlock tooltipBlock)
        {
            return new DisableOnFsMaxBetPresenter(ItemFactory, BottomPanel, tooltipBlock, BottomPanelComponent, BetManager, PropertyProvider, BottomPanelSounds, MachinesEventAggregator);
        }

        private ICommandWithResult<bool> GetConditionalEndSpinFactory()
        {
            // The cast means this factory only works with RapidFireFaceliftBottomPanelComponent,
            // and that component's FeaturesEventDto must already have been set.
            return new CheckIfCollectedJackpotExistsCommand(((RapidFireFaceliftBottomPanelComponent)BottomPanelComponent).FeaturesEventDto.GetFeatureBuilderInfo("Reels Jackpot"));
        }

    }
}
