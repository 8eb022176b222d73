// The BRITEVEX.Tutorial.View.OnBoarding.UI namespace, which 130's OnBoardingProgressTutorialView imports; no type of it is
// used there and no file holds one.
namespace BRITEVEX.Tutorial.View.OnBoarding.UI
{
}
