/*
 * Two popup kinds; GameUnavailable is 0 and the default.
 */
namespace BRITEVEX.ElevatorMiniGameAsSku.Flow.GameUnavailable.Model
{
	public enum GameUnavailablePopupType
	{
		GameUnavailable,
		SomethingWasWrong
	}
}
