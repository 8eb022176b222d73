/*
 * Extends the facelift bottom panel for Rapid Fire. It keeps the FeaturesEventDto from the latest
 * FeatureBuilderEvent. On leaving the stop state it uses that DTO's "Reels Jackpot" builder info
 * to check for a collected jackpot, and it disables the panel blocks first when one exists. It
 * also exchanges the primary and secondary free-spin indicators in GameEnvironment after the base
 * registers its blocks, and the presenter factory reads the stored DTO through this class.
 */
using SF.Common.View;
using BRITEVEX.Contracts.Property;
using EventBus;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.SlotState;
using BRITEVEX.StaticAssetsLoadingSettings;
using BRITEVEX.Contracts.Slots;
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Slots.Games.Game364.Slot.BottomPanel
{
    class RapidFireFaceliftBottomPanelComponent :
        FaceliftBottomPanelComponentOld
    {
        /// <summary>
        /// Null until the first FeatureBuilderEvent arrives. StopOnExited and the presenter
        /// factory's end-spin check both dereference it, so that event must come first, and each
        /// later event replaces the stored DTO.
        /// </summary>
        public FeaturesEventDto FeaturesEventDto { get; private set; }

        public RapidFireFaceliftBottomPanelComponent(
            Monosyne.Game game,
            BetManager betManager,
            UIFactory uiFactory, 
            IOverlayFactory loadingOverlayFactory, 
            IPropertyProvider propertyProvider, 
            MachinesEventAggregator machinesEventAggregator, 
            IEventBusPublisher eventBusPublisher, 
            AutospinFeature autospinFeature,
            ICompositeTotalBet compositeTotalBet,
            IInnerCircleAvailableSettings innerCircleAvailableSettings)
            : base(game, betManager, uiFactory, loadingOverlayFactory, propertyProvider, machinesEventAggregator, eventBusPublisher, autospinFeature, compositeTotalBet, innerCircleAvailableSettings)
        {
        }    

        protected override bool HandleEvent(IEvent e)
        {
            if (e is FeatureBuilderEvent featureBuilderEvent)
            {
                FeaturesEventDto = featureBuilderEvent.FeaturesEventDto;
                // Returns false without calling base.HandleEvent, so this event type never reaches
                // the base handler.
                return false;
            }

            return base.HandleEvent(e);
        }

        protected override void StopOnExited()
        {
            var isJackpotExists = new CheckIfCollectedJackpotExistsCommand(FeaturesEventDto.GetFeatureBuilderInfo("Reels Jackpot"));
            isJackpotExists.Execute();
            // Blocks are disabled before base.StopOnExited runs, so when a collected jackpot
            // exists the base exit logic starts with them already disabled. When no jackpot exists
            // they are left as the base leaves them.
            if (isJackpotExists.Result)
            {
                DisableBlocks();
            }

            base.StopOnExited();
        }

        /// <summary>
        /// Swaping indicators on server base 
        /// </summary>
        protected override void RegisterBlocks()
        {
            base.RegisterBlocks();
            IFreeSpinIndicator primaryFreeSpinIndicator = GameEnvironment.PrimaryFreeSpinIndicator;
            IFreeSpinIndicator secondaryFreeSpinIndicator = GameEnvironment.SecondaryFreeSpinIndicator;

            // The swap uses the two locals read after base.RegisterBlocks, so it applies to
            // whichever indicators are set at that point.
            GameEnvironment.PrimaryFreeSpinIndicator = secondaryFreeSpinIndicator;
            GameEnvironment.SecondaryFreeSpinIndicator = primaryFreeSpinIndicator;
        }
    }
}
