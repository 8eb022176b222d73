/*
 * Passes the two mission-completion flags unchanged to the view, which chooses the popup texts
 * from them. The presenter keeps no state of its own.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Popup
{
    public class SagaMissionCompletedPopupPresenter : PresenterBase<ISagaMissionCompletedView>
    {
        public SagaMissionCompletedPopupPresenter(PresenterParameters parameters)
            : base(parameters)
        {
        }

        public void SetCompletedMissions(bool isCompletedAllMissions, bool isSingleMiddleText)
        {
            View.SetMissionView(isCompletedAllMissions, isSingleMiddleText);
        }
    }
}
