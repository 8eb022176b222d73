// The BRITEVEX.Snakes.View.Dice namespace, which 128's snakes feature imports; no type of it is used there.
namespace BRITEVEX.Snakes.View.Dice
{
}
