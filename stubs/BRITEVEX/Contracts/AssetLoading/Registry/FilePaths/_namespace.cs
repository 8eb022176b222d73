// Stand-in for the namespace BRITEVEX.Contracts.AssetLoading.Registry.FilePaths (the framework's asset file paths):
// 125's FreeBattlesPromoPopup imports it; no type of it is used in the build.
namespace BRITEVEX.Contracts.AssetLoading.Registry.FilePaths
{
}
