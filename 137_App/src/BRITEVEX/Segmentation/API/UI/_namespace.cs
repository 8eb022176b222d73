// The program's own namespace BRITEVEX.Segmentation.API.UI, which 114's WOSRootPresenter import; none of its classes is used in the build.
namespace BRITEVEX.Segmentation.API.UI
{
}
