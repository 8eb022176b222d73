using System;

namespace BRITEVEX.BoardGame.API.Model
{
	/// <summary>
	/// The whole challenge: its boards on the map, its asset, its final coins and its expiry.
	/// </summary>
	public class BoardStorage
	{
		public static readonly BoardStorage Empty = new BoardStorage(new BoardMapModel[0], string.Empty, 0, DateTime.MinValue);

		public BoardMapModel[] MapModels { get; }
		public string AssetId { get; }
		public double ChallengeCompleteReward { get; }
		public DateTime ExpiredDateTimeUtc { get; }

		public BoardStorage(BoardMapModel[] maps, string assetId, double challengeCoins, DateTime expiredDateTimeUtc)
		{
			MapModels = maps;
			AssetId = assetId;
			ChallengeCompleteReward = challengeCoins;
			ExpiredDateTimeUtc = expiredDateTimeUtc;
		}
	

		/// <summary>
		/// The index of the board being played, or of the last one when none is (0 with none).
		/// </summary>
		public int GetIndexActiveBoard()
		{
			var index = Array.FindIndex(MapModels, map => map.State == BoardInfoState.Active);
			return index >= 0 ? index : Math.Max(0, MapModels.Length - 1);
		}

		/// <summary>
		/// The challenge is finished: every board is completed.
		/// </summary>
		public void CompleteAllBoards()
		{
			foreach (var map in MapModels)
				map.State = BoardInfoState.Completed;
		}
	}
}
