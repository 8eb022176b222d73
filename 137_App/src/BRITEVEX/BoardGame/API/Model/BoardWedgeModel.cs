namespace BRITEVEX.BoardGame.API.Model
{
	/// <summary>
	/// One wedge of the dice: its id and the cells it moves.
	/// </summary>
	public class BoardWedgeModel
	{
		public int Id { get; }
		public int Value { get; }

		public BoardWedgeModel(int id, int value)
		{
			Id = id;
			Value = value;
		}
	}
}
