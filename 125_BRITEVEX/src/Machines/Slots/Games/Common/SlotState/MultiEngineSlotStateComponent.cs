/*
 * Multi-engine variant of SlotStateComponent that keeps all of its event dispatching and changes
 * only how positions are captured. One engine DTO is built for each entry of ReelEngines, in list
 * order. Engine i is paired with the root-scene container icons_holder_i, so index i of the
 * resulting PositionOnReelsDto matches index i of ReelEngines.
 */
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.SlotEventDispatcher.EventData;

namespace BRITEVEX.Machines.Slots.Games.Common.SlotState
{
	class MultiEngineSlotStateComponent : SlotStateComponent
	{
		private readonly MultiEngineReelEngineComponent _multiEngineReelEngineComponent;

		public MultiEngineSlotStateComponent(MultiEngineReelEngineComponent multiEngineReelEngineComponent, IManageableFeatureProvider manageableFeatureProvider) : base(manageableFeatureProvider)
		{
			_multiEngineReelEngineComponent = multiEngineReelEngineComponent;
		}

		protected override PositionOnReelsDto CollectPositionsOnReels()
		{
			var positionOnReelsEngineDtos = new PositionOnReelsEngineDto[_multiEngineReelEngineComponent.ReelEngines.Count];
			for (int i = 0; i < _multiEngineReelEngineComponent.ReelEngines.Count; i++)
			{
				// For example, with three engines the ids searched are icons_holder_0,
				// icons_holder_1 and icons_holder_2.
				positionOnReelsEngineDtos[i] = CollectPositionsOnReels(GameEnvironment.RootScene, _multiEngineReelEngineComponent.ReelEngines[i],
					string.Format("icons_holder_{0}",i));
			}
			return new PositionOnReelsDto(positionOnReelsEngineDtos);
		}
	}
}
