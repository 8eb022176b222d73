// The BRITEVEX.Auctions.View.Presenter.Item namespace, which 125/Auctions imports; no type of it is used in the build.
namespace BRITEVEX.Auctions.View.Presenter.Item
{
}
