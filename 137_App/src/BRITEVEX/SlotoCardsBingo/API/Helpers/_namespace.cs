// The bingo feature's API helpers namespace (BRITEVEX.SlotoCardsBingo.API.Helpers): 123's widget interactor names it;
// nothing it uses from it is in the tree.
namespace BRITEVEX.SlotoCardsBingo.API.Helpers
{
}
