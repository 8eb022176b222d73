// The program's own namespace BRITEVEX.WheelOfStarsV2.Common.Service.Analytics, which 114's WOSRootPresenter import; none of its classes is used in the build.
namespace BRITEVEX.WheelOfStarsV2.Common.Service.Analytics
{
}
