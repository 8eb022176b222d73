/*
 * Extra picks message; the builder converts gameType to an enum.
 */
namespace BRITEVEX.PickGame.Model.Dto {

	public class ExtraPicksAddedMessage
	{
		public int currentAmount;
		public string gameType;
	}
}
