// The bingo feature's bus commands are named by their strings ("BRITEVEX.SlotoCardsBingo"/...); callers import
// this namespace.
namespace BRITEVEX.SlotoCardsBingo.API.Commands
{
}
