/*
 * Holds the mini-game id that the play controller passes to both service calls.
 */
namespace BRITEVEX.SagaJackpot.Controller
{
	public class SagaJackpotPlayMiniGameControllerParameters
	{
		public readonly string MiniGameId;

		public SagaJackpotPlayMiniGameControllerParameters(string miniGameId)
		{
			MiniGameId = miniGameId;
		}
	}
}
