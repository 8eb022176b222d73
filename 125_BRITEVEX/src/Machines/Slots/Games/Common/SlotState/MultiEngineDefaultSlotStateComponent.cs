/*
 * Multi-engine variant of DefaultSlotStateComponent that captures positions from every reel engine
 * instead of only one. It builds one engine DTO per entry of ReelEngines, in the same order, and
 * pairs engine i with the scene node icons_holder_i. As a result, GetPositionOnReelsEngineDto(i)
 * returns the positions of engine i.
 */
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.SlotState
{
	class MultiEngineDefaultSlotStateComponent : DefaultSlotStateComponent
	{
		private readonly MultiEngineReelEngineComponent _multiEngineReelEngineComponent;

		public MultiEngineDefaultSlotStateComponent(
			MultiEngineReelEngineComponent multiEngineReelEngineComponent, 
			AnimationPlayerComponent animationPlayerComponent) : base(animationPlayerComponent)
		{
			_multiEngineReelEngineComponent = multiEngineReelEngineComponent;
		}

		protected override PositionOnReelsDto CollectPositionsOnReels()
		{
			var positionOnReelsEngineDtos = new PositionOnReelsEngineDto[_multiEngineReelEngineComponent.ReelEngines.Count];
			for (int i = 0; i < _multiEngineReelEngineComponent.ReelEngines.Count; i++)
			{
				// For example, engine 2 is searched under the node with id icons_holder_2.
				positionOnReelsEngineDtos[i] = CollectPositionsOnReels(GameEnvironment.RootScene, _multiEngineReelEngineComponent.ReelEngines[i],
					string.Format("icons_holder_{0}", i));
			}
			return new PositionOnReelsDto(positionOnReelsEngineDtos);
		}
	}
}
