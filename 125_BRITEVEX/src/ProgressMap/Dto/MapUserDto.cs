/*
 * Pairs a user id with a progress value.
 */
namespace BRITEVEX.ProgressMap.Dto
{
	public class MapUserDto 
	{
		public long userId;
		public int progress;
	}
}
