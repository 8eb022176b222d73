/*
 * Level transition view contract: exposes the scene game and a placeholder container, with paired
 * initialize and deinitialize calls.
 */
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View
{
	internal interface IElevatorMiniGameViewLevelTransition
	{
        Monosyne.Game SceneGame { get; }
        ContainerNode LevelTransitionPlaceholder { get; }
        void InitializeLevelTransition();
		void DeinitializeLevelTransition();
	}
}
