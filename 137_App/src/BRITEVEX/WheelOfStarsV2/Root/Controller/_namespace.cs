// The program's own namespace BRITEVEX.WheelOfStarsV2.Root.Controller, which 114's WOSFeatureStarter import; none of its classes is used in the build.
namespace BRITEVEX.WheelOfStarsV2.Root.Controller
{
}
