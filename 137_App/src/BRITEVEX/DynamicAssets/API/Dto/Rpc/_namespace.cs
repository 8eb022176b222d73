// The program's own namespace BRITEVEX.DynamicAssets.API.Dto.Rpc, imported by 125's generated DynamicAssetsApi; none of
// its types is used in the build.
namespace BRITEVEX.DynamicAssets.API.Dto.Rpc
{
}
