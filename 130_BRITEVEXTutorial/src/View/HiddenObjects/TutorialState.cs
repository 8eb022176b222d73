/*
 * Two-value tutorial state: Active or Disabled.
 */
namespace BRITEVEX.Tutorial.View.HiddenObjects
{
	public enum TutorialState
	{
		Active,
		Disabled
	}
}
