/*
 * Adds personal jackpot handling to the base regular spin animation component through three hook
 * overrides. After the reels stop, the bottom panel is disabled only on a jackpot win. Before win
 * lines, a jackpot win produces a series that starts the jackpot icon feature, shows the jackpot
 * popup with the enable-panel action, and publishes the postponed mega win event; without a win
 * the series has no steps. Before general win lines, the same event is published with no jackpot
 * check, and then the base class's animation runs.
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
    public class PussInShoesRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        /// <summary>
        /// Read by two of the three overrides; GetFeatureAnimationBeforeGeneralWinLines does not
        /// consult it.
        /// </summary>
        private readonly PersonalJackpotPopupAnimationComponent _jackpotAnimationComponent;
        private readonly IEventBusService _eventBusService;

        public PussInShoesRegularSpinAnimationComponent(MachinesEventAggregator machinesEventAggregator, 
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
            // Returns an empty action on a spin without a jackpot, so no panel change happens in
            // that case.
            return _jackpotAnimationComponent.IsJackpotWon ? GetDisableBottomPanelAction() : new EmptyIntervalAction();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            // Built from FeaturesEventDto, unlike the plain series in
            // GetFeatureAnimationBeforeGeneralWinLines.
            var eventProcessingSeries = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            if (_jackpotAnimationComponent.IsJackpotWon)
            {
                eventProcessingSeries.AddAction(new StartFeatureAction("PersonalJackpotIconAnimationFeatureComponentIFeature", 0, GameEnvironment.SlotEventDispatcher, null));
                eventProcessingSeries.Add(_jackpotAnimationComponent.ShowJackpotPopupAnimation(GetEnableBottomPanelAction()));
                eventProcessingSeries.Add(new FuncIntervalAction(() =>
                {
                    // Published only inside the jackpot branch and only after the popup step.
                    _eventBusService.PublishSimple("MegaWinPopup", "ShowPostponedMegaWinPopupEvent");
                }));
            }

            return eventProcessingSeries.Build();
        }

        /// <summary>
        /// Gets the process animations after reels animation.
        /// </summary>
        /// <returns>
        /// Action to process after all specific animations
        /// </returns>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeGeneralWinLines()
        {
            // A plain series with no feature event data, holding just the publish step and the
            // base animation.
            var result = SeriesActionBuilder.CreateActionBuilder();
            
            result.Add(new FuncIntervalAction(() =>
            {
                // Runs on every regular spin that reaches this hook, whether or not a jackpot was
                // won.
                _eventBusService.PublishSimple("MegaWinPopup", "ShowPostponedMegaWinPopupEvent");
            }));

            // Appended after the publish step, so the base class's own animation still runs and
            // starts after the event has been published.
            result.Add(base.GetFeatureAnimationBeforeGeneralWinLines());
            
            return result.Build();
        }
    }
}
