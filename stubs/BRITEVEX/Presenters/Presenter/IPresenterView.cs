// Stand-in for the framework's presenter view contract (BRITEVEX.Presenters.Presenter.IPresenterView): a view that a
// presenter drives.
namespace BRITEVEX.Presenters.Presenter
{
    public interface IPresenterView
    {
    }
}
