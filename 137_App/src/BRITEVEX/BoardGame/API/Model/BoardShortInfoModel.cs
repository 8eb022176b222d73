using System;

namespace BRITEVEX.BoardGame.API.Model
{
	/// <summary>
	/// The challenge's expiry and id, as the lobby icon and widgets read them.
	/// </summary>
	public class BoardShortInfoModel
	{
		public static readonly BoardShortInfoModel Empty = new BoardShortInfoModel(DateTime.MinValue, null);

		public DateTime ExpiredDateTimeUtc { get; }
		public string ChallengeId { get; }

		public bool IsTimeAlreadyExpired => ExpiredDateTimeUtc <= DateTime.UtcNow;

		public BoardShortInfoModel(DateTime expiredDateTimeUtc, string challengeId)
		{
			ExpiredDateTimeUtc = expiredDateTimeUtc;
			ChallengeId = challengeId;
		}
	}
}
