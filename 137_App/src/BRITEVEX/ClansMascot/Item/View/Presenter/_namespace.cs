// The namespace BRITEVEX.ClansMascot.Item.View.Presenter, which 041's mascot views import; no type of it is used there.
namespace BRITEVEX.ClansMascot.Item.View.Presenter
{
}
