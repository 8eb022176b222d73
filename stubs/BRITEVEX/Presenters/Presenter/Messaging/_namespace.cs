// Stand-in for the BRITEVEX.Presenters.Presenter.Messaging namespace, which 084's news feed imports; no type of it is used there.
namespace BRITEVEX.Presenters.Presenter.Messaging
{
}
