/*
 * Mission completed view, set up by two flags in a single call.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Popup
{
    public interface ISagaMissionCompletedView : IPresenterView
    {
        void SetMissionView(bool isCompletedAllMissions, bool isSingleMiddleText);
    }
}
