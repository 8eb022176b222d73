namespace BRITEVEX.BoardGame.API.Model
{
	/// <summary>
	/// The challenge and its active game; Empty when the server's answer failed validation.
	/// </summary>
	public class BoardGameFullInfoModel
	{
		public static readonly BoardGameFullInfoModel Empty = new BoardGameFullInfoModel(BoardStorage.Empty, BoardGameModel.Empty);

		public BoardStorage Storage { get; }
		public BoardGameModel GameModel { get; }

		public BoardGameFullInfoModel(BoardStorage storage, BoardGameModel gameModel)
		{
			Storage = storage;
			GameModel = gameModel;
		}
	}
}
