/*
 * Builds the carts move and mode-change action series and links them to the event bus. Each
 * builder owns one wait action per kind and reuses it across every series it builds. Its
 * subscriptions set that action's Skip flag when the matching finished event arrives. Each build
 * resets Skip to false before returning a series that publishes a start event and then holds the
 * wait action.
 */
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions;
using ReelsEngine.Components;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.Carts.AnimationComponents
{
	public class CartsAnimationBuilder
	{
		private readonly IEventBusService _eventBusService;
		private readonly WaitAction _moveAnimationWaitAction;
		private readonly WaitAction _changeModeAnimationWaitAction;

		public CartsAnimationBuilder(IEventBusService eventBusService)
		{
			_eventBusService = eventBusService;
			_moveAnimationWaitAction = new WaitAction();
			_changeModeAnimationWaitAction = new WaitAction();
			// Subscriptions are made once per builder instance, and the code here never removes
			// them.
			_eventBusService.SubscribeSimple("BRITEVEX.Carts", "CartsChangeModeFinished", () => { _changeModeAnimationWaitAction.Skip = true; });
			_eventBusService.SubscribeSimple("BRITEVEX.Carts", "CartsItemsAnimationFinished", () => { _moveAnimationWaitAction.Skip = true; });
		}

		public AbstractIntervalAction BuildMoveAction(FeaturesEventDto featuresEventDto)
		{
			// The wait action is shared, so building a new move series while an older one is still
			// running also resets the older series' wait.
			_moveAnimationWaitAction.Skip = false;
			var actionBuilder = (IActionBuilder) CompositeActionBuilder.CreateSeriesActionBuilder(featuresEventDto);
			actionBuilder.Add(new FuncIntervalAction(() => _eventBusService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted"), true));
			actionBuilder.Add(_moveAnimationWaitAction);
			return actionBuilder.Build();
		}

		public AbstractIntervalAction BuildChangeModeAction(AbstractIntervalAction disablePanelAction, AbstractIntervalAction enablePanelAction, FeaturesEventDto featuresEventDto)
		{
			// Order within the series: publish CartsChangeMode, disable the panel, wait for
			// CartsChangeModeFinished, and then enable the panel.
			_changeModeAnimationWaitAction.Skip = false;
			var actionBuilder = (IActionBuilder)CompositeActionBuilder.CreateSeriesActionBuilder(featuresEventDto);
			actionBuilder.Add(new FuncIntervalAction(() => _eventBusService.PublishSimple("BRITEVEX.Carts", "CartsChangeMode"), true));
			actionBuilder.Add(disablePanelAction);
			actionBuilder.Add(_changeModeAnimationWaitAction);
			actionBuilder.Add(enablePanelAction);
			return actionBuilder.Build();
		}
	}
}
