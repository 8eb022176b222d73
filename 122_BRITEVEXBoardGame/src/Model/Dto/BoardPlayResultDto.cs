/*
 * Outcome of a board play: start position, checkpoints, remaining tokens, shield state, rewards,
 * wedge and a timestamp.
 */
using BRITEVEX.BoardGame.Model.Dto.Rewards;

namespace BRITEVEX.BoardGame.Model.Dto
{
	public class BoardPlayResultDto
	{
		public int[] checkpoints;
		[System.Obsolete("backward compatibility for OZ-797 Migration scripts")]
		public BoardGameReward[] rewards;
		public int startPosition;
		public int tokens;
		[System.Obsolete("backward compatibility for OZ-797 Migration scripts")]
		public BoardWedgeDto wedge;
		public UserShield shield;
		public long timestamp;
	}
}
