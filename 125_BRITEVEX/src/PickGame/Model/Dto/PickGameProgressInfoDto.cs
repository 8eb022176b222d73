/*
 * Progress entry; the builder adds timeToFinishSec to the current UTC time to get the finish
 * moment.
 */
namespace BRITEVEX.PickGame.Model.Dto
{
	public class PickGameProgressInfoDto
	{
		public int blastGameId;
		public string assetId;
		public int extraPicksAmount;
		public int priority;
		public string achievementId;
		public long timeToFinishSec;
		public string status;
	}
}
