namespace BRITEVEX.BoardGame.API.Model.Reward
{
	/// <summary>
	/// Where a board reward came from; rewards are shown ordered by it.
	/// </summary>
	public enum BoardRewardSourceType
	{
		MidBoard,
		Final,
		Challenge,
		Map
	}
}
