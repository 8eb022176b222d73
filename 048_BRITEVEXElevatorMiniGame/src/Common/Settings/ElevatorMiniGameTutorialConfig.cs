/*
 * Fixed player levels for tutorial steps and the info display, returned as constants.
 */
namespace BRITEVEX.ElevatorMiniGame.Common.Settings
{
	public class ElevatorMiniGameTutorialConfig : IElevatorMiniGameTutorialConfig
	{
		public int GrabAndGoActivationLevel => 7;
		public int SharkTutorialLevel => 6;
		public int TutorialEndPopupLevel => 7;
		public int MiniGameInfoShowLevel => 0;
	}
}
