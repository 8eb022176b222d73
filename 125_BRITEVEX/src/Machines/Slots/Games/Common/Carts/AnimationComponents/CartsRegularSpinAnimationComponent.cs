/*
 * Extends regular-spin animations with carts behaviour. It creates its own carts builder, and so
 * its own event subscriptions, at initialization. The end of free spins back to idle runs the
 * carts mode change, which toggles the bottom panel for "CartsFeatureId". Each transition from
 * idle to a spin request runs the carts move in parallel with the base animation.
 */
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using EventBus;

namespace BRITEVEX.Machines.Slots.Games.Common.Carts.AnimationComponents
{
	public class CartsRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
	{
		private readonly IEventBusService _eventBusService;
		private CartsAnimationBuilder _cartsAnimationBuilder;

		public CartsRegularSpinAnimationComponent(
			MachinesEventAggregator machinesEventAggregator,
			ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, 
			IEventBusService eventBusService, 
			ArtEngineComponent artMainEngine = null) 
			: base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
		{
			_eventBusService = eventBusService;
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			_cartsAnimationBuilder = new CartsAnimationBuilder(_eventBusService);
			// The action is built lazily, so each build happens when the transition asks for it.
			// That build resets the mode-change wait for that run.
			StateMachine.EndFreeSpinToIdle.SetLazyAnimation(() =>
			{
				return _cartsAnimationBuilder.BuildChangeModeAction(
					DisableBottomPanelByFeatureId(_eventBusService, "CartsFeatureId"),
					EnableBottomPanelByFeatureId(_eventBusService, "CartsFeatureId", true),
					FeaturesEventDto);
			});
		}

		protected override AbstractIntervalAction BuildIdleToMakeRequestAnimation()
        {
			// Parallel: the spin request animation does not wait for the carts move to finish.
			var actionBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
			actionBuilder.Add(_cartsAnimationBuilder.BuildMoveAction(FeaturesEventDto));
			actionBuilder.Add(base.BuildIdleToMakeRequestAnimation());
			return actionBuilder.Build();
        }

    }
}
