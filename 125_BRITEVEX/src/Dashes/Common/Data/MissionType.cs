/*
 * Two mission kinds; Regular is 0 and the default, and Super is 1.
 */
namespace BRITEVEX.Dashes.Common.Data
{
	public enum MissionType
	{
		Regular,
		Super
	}
}
