/*
 * Preview info payload; SydneyBonusStartModel reads picksLeft, gameRound, and seed as the bet.
 */
using SF.Common.Dto;

namespace BRITEVEX.SydneyBonus.BonusGameContainer.Models
{
	public class SydneyBonusPreviewInfoDto : IDto
	{
		public int roundId;
		public int picksLeft;
		public int gameRound;
		public double seed;
	}
}
