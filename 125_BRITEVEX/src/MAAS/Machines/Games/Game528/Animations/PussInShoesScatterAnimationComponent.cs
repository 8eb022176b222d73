/*
 * Adds personal jackpot handling to the base scatter animation component. After the reels stop,
 * the bottom panel is disabled only on a jackpot win. Before win lines, the series starts the
 * jackpot icon feature and shows the jackpot popup with the enable-panel action when a jackpot was
 * won. In every case it then publishes the postponed mega win event, so this hook never returns a
 * series without steps.
 */
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
// using BRITEVEX.Events.Messages.EventDispatchers.Slot; (a namespace the program does not hold; nothing of it is used here)

namespace BRITEVEX.MAAS.Machines.Games.Game528.Animations
{   
    public class PussInShoesScatterAnimationComponent : DataDrivenScatterAnimationComponent
    {
        /// <summary>
        /// Supplies IsJackpotWon and the popup animation for both overrides.
        /// </summary>
        private readonly PersonalJackpotPopupAnimationComponent _jackpotAnimationComponent;
        private readonly IEventBusService _eventBusService;

        public PussInShoesScatterAnimationComponent(MachinesEventAggregator machinesEventAggregator, 
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            PersonalJackpotPopupAnimationComponent jackpotAnimationComponent,
            IEventBusService eventBusService, 
            ArtEngineComponent artMainEngine = null) : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _jackpotAnimationComponent = jackpotAnimationComponent;
            _eventBusService = eventBusService;
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            // On a spin without a jackpot, the empty action leaves the panel unchanged.
            return _jackpotAnimationComponent.IsJackpotWon ? GetDisableBottomPanelAction() : new EmptyIntervalAction();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            // Steps run in the order they are added, so the jackpot steps come first when present.
            var eventProcessingSeries = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            if (_jackpotAnimationComponent.IsJackpotWon)
            {
                eventProcessingSeries.AddAction(new StartFeatureAction("PersonalJackpotIconAnimationFeatureComponentIFeature", 0, GameEnvironment.SlotEventDispatcher, null));
                eventProcessingSeries.Add(_jackpotAnimationComponent.ShowJackpotPopupAnimation(GetEnableBottomPanelAction()));
            }

            // Placed outside the if block, so the event is published on every scatter spin, after
            // the jackpot popup when one was shown.
            eventProcessingSeries.Add(new FuncIntervalAction(() =>
            {
                _eventBusService.PublishSimple("MegaWinPopup", "ShowPostponedMegaWinPopupEvent");
            }));

            return eventProcessingSeries.Build();
        }
    }
}
