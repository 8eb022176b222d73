/*
 * Info button contract: an InfoClicked event with paired initialize and deinitialize calls.
 */
using System;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View
{
	internal interface IElevatorMiniGameViewInfo
	{
		event Action InfoClicked;
		void InitializeInfo();
		void DeinitializeInfo();
	}
}
