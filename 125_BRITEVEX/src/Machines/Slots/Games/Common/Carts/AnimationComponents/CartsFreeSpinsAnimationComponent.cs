/*
 * Extends free-spin animations with carts behaviour. A carts builder is created after base
 * initialization, because it needs the event bus passed to the constructor. The free-spin start
 * transition first runs the carts mode change with the bottom panel disabled and then re-enabled
 * for "CartsFeatureId". After that, it runs the base transition. Each spin start runs the carts
 * move in parallel with the base spin-start animation.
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
	public class CartsFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
	{
		private readonly IEventBusService _eventBusService;
		private CartsAnimationBuilder _cartsAnimationBuilder;

		public CartsFreeSpinsAnimationComponent(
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
		}

        protected override AbstractIntervalAction BuildBeginFreeSpinToFreeSpin()
        {
			// The mode change runs in series, so the base transition begins only after the whole
			// mode-change series, including re-enabling the panel, has completed.
			var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
			actionBuilder.Add(_cartsAnimationBuilder.BuildChangeModeAction(
				DisableBottomPanelByFeatureId(_eventBusService, "CartsFeatureId"),
				EnableBottomPanelByFeatureId(_eventBusService, "CartsFeatureId", true),
				FeaturesEventDto));
			actionBuilder.Add(base.BuildBeginFreeSpinToFreeSpin());
			return actionBuilder.Build();
        }

		protected override AbstractIntervalAction BuildStartSpinAnimation()
		{
			// Parallel, so the carts move series and the reel spin-start animation run side by
			// side.
			var actionBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
			actionBuilder.Add(_cartsAnimationBuilder.BuildMoveAction(FeaturesEventDto));
			actionBuilder.Add(base.BuildStartSpinAnimation());
			return actionBuilder.Build();
		}
	}
}
