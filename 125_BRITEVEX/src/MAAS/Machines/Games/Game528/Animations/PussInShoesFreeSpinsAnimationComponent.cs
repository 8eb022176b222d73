/*
 * Adds personal jackpot handling to the base free spins animation component by overriding two
 * hooks. After the reels stop, it disables the bottom panel only when the injected jackpot
 * component reports a win; otherwise it returns an empty action. Before win lines, a jackpot win
 * produces a series that starts the jackpot icon feature, shows the jackpot popup with the
 * enable-panel action passed in, and then publishes the postponed mega win event. Without a win
 * the series has no steps. Each hook reads IsJackpotWon on its own.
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
    public class PussInShoesFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
        /// <summary>
        /// Source of the IsJackpotWon flag and of the popup animation, used by both overrides.
        /// </summary>
        private readonly PersonalJackpotPopupAnimationComponent _jackpotAnimationComponent;
        private readonly IEventBusService _eventBusService;

        public PussInShoesFreeSpinsAnimationComponent(MachinesEventAggregator machinesEventAggregator, 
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
            // The matching enable-panel action is created only in the win branch of
            // GetFeatureAnimationBeforeWinLines.
            return _jackpotAnimationComponent.IsJackpotWon ? GetDisableBottomPanelAction() : new EmptyIntervalAction();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            // Steps are added to this series in the order they should run.
            var eventProcessingSeries = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            if (_jackpotAnimationComponent.IsJackpotWon)
            {
                eventProcessingSeries.AddAction(new StartFeatureAction("PersonalJackpotIconAnimationFeatureComponentIFeature", 0, GameEnvironment.SlotEventDispatcher, null));
                eventProcessingSeries.Add(_jackpotAnimationComponent.ShowJackpotPopupAnimation(GetEnableBottomPanelAction()));
                eventProcessingSeries.Add(new FuncIntervalAction(() =>
                {
                    // Published after the jackpot popup step, and in this class only when a
                    // jackpot was won.
                    _eventBusService.PublishSimple("MegaWinPopup", "ShowPostponedMegaWinPopupEvent");
                }));
            }

            return eventProcessingSeries.Build();
        }
    }
}
