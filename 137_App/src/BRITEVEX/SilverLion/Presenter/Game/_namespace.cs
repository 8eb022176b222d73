// The BRITEVEX.SilverLion.Presenter.Game namespace, which 125/SilverLion's files import; no type of it is used there.
namespace BRITEVEX.SilverLion.Presenter.Game
{
}
