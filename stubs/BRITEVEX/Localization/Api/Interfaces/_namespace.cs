// Stand-in for the BRITEVEX.Localization.Api.Interfaces namespace, which 125's LevelMapOnBoardingView imports; no type of it is used there.
namespace BRITEVEX.Localization.Api.Interfaces
{
}
