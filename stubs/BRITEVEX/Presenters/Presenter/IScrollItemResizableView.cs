// Stand-in written from the program's callers: BRITEVEX.Presenters.Presenter.IScrollItemResizableView is used here but not held by this program.

namespace BRITEVEX.Presenters.Presenter
{
    public partial interface IScrollItemResizableView
    {
    }
}
