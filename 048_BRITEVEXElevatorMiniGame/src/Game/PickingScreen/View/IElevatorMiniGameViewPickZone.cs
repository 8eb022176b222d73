/*
 * Pick zone contract: the scene game, an array of pick item containers, and
 * initialize/deinitialize calls.
 */
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View
{
	internal interface IElevatorMiniGameViewPickZone
	{
        Monosyne.Game SceneGame { get; }
        ContainerNode[] PickItemNodes { get; }
        void InitializePickZone();
		void DeinitializePickZone();
	}
}
