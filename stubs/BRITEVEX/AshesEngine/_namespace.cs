// Stand-in for the BRITEVEX.AshesEngine namespace, which 125/AlbumRecompletion's module (as SM.AshesEngine) imports; no type of it is used there.
namespace BRITEVEX.AshesEngine
{
}
