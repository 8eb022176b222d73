// Stand-in for the engine's popup contract (Monosyne.IPopupV3): a popup with a result, a view a presenter can drive.
namespace Monosyne
{
    public interface IPopupV3<T> : BRITEVEX.Presenters.Presenter.IPresenterView
    {
    }
}
