// Stand-in written from the program's callers: namespace BRITEVEX.Segmentation.API.Segmentation is used here but not held by this program.

namespace BRITEVEX.Segmentation.API.Segmentation
{
}
