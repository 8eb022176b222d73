// The program's own namespace BRITEVEX.Segmentation.API.Contracts, which 125's LevelMapOnBoardingView imports; none of its classes is used in the build.
namespace BRITEVEX.Segmentation.API.Contracts
{
}
