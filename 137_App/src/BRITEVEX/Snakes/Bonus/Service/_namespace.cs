// The BRITEVEX.Snakes.Bonus.Service namespace, which 128's snakes map imports; no type of it is used there.
namespace BRITEVEX.Snakes.Bonus.Service
{
}
