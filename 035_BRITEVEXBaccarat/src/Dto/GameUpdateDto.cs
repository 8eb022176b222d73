/*
 * Pushed game update; BaccaratGameModel.Update copies its fields but keeps the existing bets and
 * round.
 */
namespace BRITEVEX.Baccarat.Dto
{
	public class GameUpdateDto
	{
		public string gameGuid;
		public string featureId;
		public int chipsAmount;
		public double chipsValue;
		public string gameState;
	}
}
