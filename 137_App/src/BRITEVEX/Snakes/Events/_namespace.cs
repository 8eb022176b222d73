// The BRITEVEX.Snakes.Events namespace, which 128's snakes feature imports; no type of it is used there.
namespace BRITEVEX.Snakes.Events
{
}
