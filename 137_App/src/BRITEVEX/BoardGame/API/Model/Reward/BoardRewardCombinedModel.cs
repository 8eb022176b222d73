namespace BRITEVEX.BoardGame.API.Model.Reward
{
	/// <summary>
	/// A board's prize: its coins and its card package.
	/// </summary>
	public class BoardRewardCombinedModel
	{
		public double Coins { get; }
		public string SlotoCardPackageId { get; }

		public BoardRewardCombinedModel(double coins, string slotoCardPackageId)
		{
			Coins = coins;
			SlotoCardPackageId = slotoCardPackageId;
		}
	}
}
