// Stand-in for the BRITEVEX.Scene.Common namespace, which 125/AlbumRecompletion's restart popup view imports; no type of it is used there.
namespace BRITEVEX.Scene.Common
{
}
