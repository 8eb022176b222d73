// Stand-in for the BRITEVEX.Shared.Navigation.Events namespace, which 130's OnBoardingTutorialController imports; no type of it is used there.
namespace BRITEVEX.Shared.Navigation.Events
{
}
