/*
 * Short challenge info: milliseconds left and the challenge id.
 */
namespace BRITEVEX.BoardGame.Model.Dto
{
	public class ShortInfoDto
	{
		public long timeLeft;
		public string challengeId;
	}
}
