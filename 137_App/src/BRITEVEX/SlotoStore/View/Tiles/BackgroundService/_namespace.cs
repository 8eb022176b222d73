// The BRITEVEX.SlotoStore.View.Tiles.BackgroundService namespace, which 125/SlotoStore's views import; no type of it is used there.
namespace BRITEVEX.SlotoStore.View.Tiles.BackgroundService
{
}
