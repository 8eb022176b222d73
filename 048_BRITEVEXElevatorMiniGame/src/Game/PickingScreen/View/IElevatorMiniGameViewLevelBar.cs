/*
 * Level bar view contract: the scene game plus separate floor and arrow placeholder containers.
 */
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View
{
	internal interface IElevatorMiniGameViewLevelBar
	{
        Monosyne.Game SceneGame { get; }
        ContainerNode LevelBarFloorPlaceHolder { get; }
        ContainerNode LevelBarArrowPlaceHolder { get; }
    }
}
