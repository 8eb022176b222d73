using BRITEVEX.Pachinko.View;

namespace BRITEVEX.Pachinko.View.Presenter
{
    /// <summary>
    /// Base of the pachinko popup's generated presenters (written from its subclass, PachinkoGameSocketPresenter): holds
    /// the popup view that their methods forward to.
    /// </summary>
    class PachinkoGameBasePresenter
    {
        protected PachinkoGamePopup m_PopupView;
    }
}
