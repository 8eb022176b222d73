/*
 * Declares a paged info popup that exposes back and next buttons and its page count, with calls
 * that toggle each arrow and select the active dot and content for a page number.
 */
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.Utils.InfoPagePresenter
{
    public interface ICasinoGuardInfoPagePopup : IPresenterView
    {
        ButtonNode BackButton { get; }
        
        ButtonNode NextButton { get; }
        
        int GetPagesAmount();

        void DisableLeftArrow();

        void DisableRightArrow();
        
        void EnableLeftArrow();

        void EnableRightArrow();
        
        void SetActiveDot(int currentPage);
        
        void SetActiveContent(int currentPage);
    }
}
