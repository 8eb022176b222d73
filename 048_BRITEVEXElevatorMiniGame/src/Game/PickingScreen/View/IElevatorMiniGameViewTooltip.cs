/*
 * Tooltip view contract: the scene game and a placeholder container, initialize/deinitialize
 * calls, and two show calls, regular or tutorial.
 */
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View
{
	internal interface IElevatorMiniGameViewTooltip
	{
        Monosyne.Game SceneGame { get; }
        ContainerNode TooltipPlaceholder { get; }
		void InitializeTooltip();
		void DeinitializeTooltip();

        void ShowRegularTooltip();
        void ShowTutorialTooltip();
	}
}
