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

        /// <summary>Parameters whose view is set after (123's clan question rows).</summary>
        public PresenterParameters()
        {
        }

        public IPresenterView View { get; set; }
    }
}
