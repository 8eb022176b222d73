/*
 * Background view contract: exposes the scene game and theme and scene placeholder containers,
 * with paired initialize and deinitialize calls.
 */
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View
{
	internal interface IElevatorMiniGameViewBackground
	{
		Monosyne.Game SceneGame { get; }
        ContainerNode ThemeBgPlaceholder { get; }
        ContainerNode SceneBgPlaceholder { get; }

        void InitializeBackground();
        void DeinitializeBackground();
    }
}
