// The card album API's widgets namespace (BRITEVEX.SlotoCards.API.Widgets): 059 names it; nothing it uses from it is
// in the tree.
namespace BRITEVEX.SlotoCards.API.Widgets
{
}
