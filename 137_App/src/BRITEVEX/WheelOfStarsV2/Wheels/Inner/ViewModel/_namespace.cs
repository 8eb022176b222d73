// The program's own namespace BRITEVEX.WheelOfStarsV2.Wheels.Inner.ViewModel, which 114's WOSWheelView import; none of its classes is used in the build.
namespace BRITEVEX.WheelOfStarsV2.Wheels.Inner.ViewModel
{
}
