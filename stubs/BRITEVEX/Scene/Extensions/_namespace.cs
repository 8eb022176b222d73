// Stand-in for the framework's scene extensions' namespace (BRITEVEX.Scene.Extensions): 123's bingo completion
// presenters import it; nothing they call from it is needed.
namespace BRITEVEX.Scene.Extensions
{
}
