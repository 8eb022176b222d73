/*
 * Two priorities; Ordinary is 0 and the default, and Important is 1.
 */
namespace BRITEVEX.Dashes.Common.Data
{
	public enum DashesFeaturePriority
	{
		Ordinary,
		Important
	}
}
