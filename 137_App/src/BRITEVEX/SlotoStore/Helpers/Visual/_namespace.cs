// The BRITEVEX.SlotoStore.Helpers.Visual namespace, which 125/SlotoStore's views import; no type of it is used there.
namespace BRITEVEX.SlotoStore.Helpers.Visual
{
}
