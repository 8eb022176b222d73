// The card album API's card views namespace (BRITEVEX.SlotoCards.API.UI.Card): 123's bingo model file names it;
// nothing it uses from it is in the tree.
namespace BRITEVEX.SlotoCards.API.UI.Card
{
}
