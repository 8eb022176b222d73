// The BRITEVEX.SlotoStore.View.Tiles.Headers namespace, which 125/SlotoStore's views import; no type of it is used there.
namespace BRITEVEX.SlotoStore.View.Tiles.Headers
{
}
