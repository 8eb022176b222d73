// Stand-in for the namespace BRITEVEX.Shared.Misc.Extensions (the maker's shared extensions):
// 125's CelebrationPopupItemView imports it; no type of it is used in the build.
namespace BRITEVEX.Shared.Misc.Extensions
{
}
