// The program's own namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.IntroScreen.Action, which 114's IntroScreenView import; none of its classes is used in the build.
namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.IntroScreen.Action
{
}
