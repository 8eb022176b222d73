// The program's own namespace BRITEVEX.WheelOfStarsV2.Api.Exceptions, which 114's RecoveryGameFlowInteractor import; none of its classes is used in the build.
namespace BRITEVEX.WheelOfStarsV2.Api.Exceptions
{
}
