// Stand-in for the framework's namespace BRITEVEX.Shared.Sound, which the player profile's views import; no type of it is used there.
namespace BRITEVEX.Shared.Sound
{
}
