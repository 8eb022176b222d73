/*
 * Board challenge payload holding all boards, the challenge-level rewards and asset, the player's
 * state, and milliseconds left, which BoardFullInfoModelBuilder adds to the current UTC time.
 */
using BRITEVEX.BoardGame.Model.Dto.Rewards;
using System;

namespace BRITEVEX.BoardGame.Model.Dto
{
	/// <summary>
	/// DTO class for BoardGame
	/// </summary>
	public class BoardChallengeWithStateDto
	{
		[Obsolete("backward compatibility for OZ-797 Migration scripts")]
		public string assetId;
		[Obsolete("backward compatibility for OZ-797 Migration scripts")]
		public BoardInfoDto[] boards;
		public string challengeId;
		public long timeLeft;
		[Obsolete("backward compatibility for OZ-797 Migration scripts")]
		public BoardRewardSkuDto[] rewards;
		public BoardStateDto state;
	}
}
