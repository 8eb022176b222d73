/*
 * Onboarding tutorial scenario choice: Default or Short.
 */
namespace BRITEVEX.Tutorial.View.OnBoarding
{
	public enum OnBoardingTutorialScenario
	{
		Default,
		Short
	}
}
