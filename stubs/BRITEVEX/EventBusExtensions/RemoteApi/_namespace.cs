// Stand-in for the BRITEVEX.EventBusExtensions.RemoteApi namespace, which 125/AlbumRecompletion's restart popup presenter imports; no type of it is used there.
namespace BRITEVEX.EventBusExtensions.RemoteApi
{
}
