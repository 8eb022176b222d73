// Stand-in for the framework's presenter parameters (BRITEVEX.Presenters.Presenter.PresenterParameters): what the
// presenter factory hands a presenter it makes, its view first.
namespace BRITEVEX.Presenters.Presenter
{
    public class PresenterParameters
    {
        public PresenterParameters(IPresenterView view)
        {
            View = view;
        }

        public IPresenterView View { get; }
    }
}
