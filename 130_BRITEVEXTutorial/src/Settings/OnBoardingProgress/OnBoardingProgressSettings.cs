/*
 * Fixed onboarding progress constants: two step positions and a level number.
 */
namespace BRITEVEX.Tutorial.Settings.OnBoardingProgress
{
	public static class OnBoardingProgressSettings
	{
		public const int SpinIntroStepPosition = 1;
		public const int MachineUnlockedLevel = 3;
		public const int FasterLevelUpStepPosition = 9;
	}
}
