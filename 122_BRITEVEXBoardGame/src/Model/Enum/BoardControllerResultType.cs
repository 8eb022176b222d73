/*
 * Outcomes a board controller reports when its flow ends.
 */
namespace BRITEVEX.BoardGame.Model.Enum
{
	public enum BoardControllerResultType
	{
		Nothing,
		BoardFinish,
		GoToMap,
		ChallengeFinish,
		GameOver,
		ResetPopup
	}
}
