// The program's own namespace BRITEVEX.WheelOfStarsV2.Root.Service, which 114's WOSWheelInteractor import; none of its classes is used in the build.
namespace BRITEVEX.WheelOfStarsV2.Root.Service
{
}
