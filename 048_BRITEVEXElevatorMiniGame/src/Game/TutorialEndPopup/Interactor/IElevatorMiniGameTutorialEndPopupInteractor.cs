/*
 * Tutorial end popup interactor contract returning the tutorial info image as a string.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.TutorialEndPopup.Interactor
{
	internal interface IElevatorMiniGameTutorialEndPopupInteractor
	{
		string GetTutorialInfoImage();
	}
}
