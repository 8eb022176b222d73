/*
 * Map selection kinds with explicit values; None is zero, which is also the enum's default.
 */
namespace BRITEVEX.ProgressMap.UI
{
	public enum MapSelectionType
	{
		None = 0,
		Progress = 1,
		Action = 2,
		Transition = 3
	}
}
