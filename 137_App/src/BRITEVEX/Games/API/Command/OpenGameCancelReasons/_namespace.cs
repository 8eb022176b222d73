// The BRITEVEX.Games.API.Command.OpenGameCancelReasons namespace, which 130's OnBoardingTutorialController imports; no type of it is used there and no file holds one.
namespace BRITEVEX.Games.API.Command.OpenGameCancelReasons
{
}
