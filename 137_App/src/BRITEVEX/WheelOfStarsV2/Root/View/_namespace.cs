// The program's own namespace BRITEVEX.WheelOfStarsV2.Root.View, which 114's WOSBuilder import; none of its classes is used in the build.
namespace BRITEVEX.WheelOfStarsV2.Root.View
{
}
