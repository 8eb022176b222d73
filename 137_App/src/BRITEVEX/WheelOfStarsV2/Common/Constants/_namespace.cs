// The program's own namespace BRITEVEX.WheelOfStarsV2.Common.Constants, which 114's CardsSelectionScreenPresenter import; none of its classes is used in the build.
namespace BRITEVEX.WheelOfStarsV2.Common.Constants
{
}
