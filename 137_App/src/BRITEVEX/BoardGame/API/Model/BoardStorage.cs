using System;

namespace BRITEVEX.BoardGame.API.Model
{
	/// <summary>
	/// The whole challenge: its boards on the map, its asset, its final coins and its expiry.
	/// </summary>
	public class BoardStorage
	{
		public BoardMapModel[] Maps { get; }
		public string AssetId { get; }
		public double ChallengeCoins { get; }
		public DateTime ExpiredDateTimeUtc { get; }

		public BoardStorage(BoardMapModel[] maps, string assetId, double challengeCoins, DateTime expiredDateTimeUtc)
		{
			Maps = maps;
			AssetId = assetId;
			ChallengeCoins = challengeCoins;
			ExpiredDateTimeUtc = expiredDateTimeUtc;
		}
	}
}
