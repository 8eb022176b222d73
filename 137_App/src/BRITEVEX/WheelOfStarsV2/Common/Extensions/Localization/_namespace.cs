// The program's own namespace BRITEVEX.WheelOfStarsV2.Common.Extensions.Localization, which 114's WOSWheelInteractor import; none of its classes is used in the build.
namespace BRITEVEX.WheelOfStarsV2.Common.Extensions.Localization
{
}
