// Stand-in for the Monosyne.Scene.V3.Animations namespace, which 130's OnBoardingTutorialView imports; no type of it is used there.
namespace Monosyne.Scene.V3.Animations
{
}
