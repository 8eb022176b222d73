// Stand-in for the ad SDK's namespace Com.Zenteza.Warren.AdAssets, which 022's callback interfaces import; no type of
// it is used.
namespace Com.Zenteza.Warren.AdAssets
{
}
