namespace BRITEVEX.BoardGame.API.Model
{
	/// <summary>
	/// A board's prize: its coins and its card package.
	/// </summary>
	public class BoardRewardCombinedModel
	{
		public double Coins { get; }
		public string CardPackage { get; }

		public BoardRewardCombinedModel(double coins, string cardPackage)
		{
			Coins = coins;
			CardPackage = cardPackage;
		}
	}
}
