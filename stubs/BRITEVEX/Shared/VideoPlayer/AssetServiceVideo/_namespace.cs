// Stand-in for the BRITEVEX.Shared.VideoPlayer.AssetServiceVideo namespace, which 125/SlotoStore imports; no type of it is used there.
namespace BRITEVEX.Shared.VideoPlayer.AssetServiceVideo
{
}
