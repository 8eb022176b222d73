/*
 * Declares the center panel: a background chosen by string id, and descriptions shown or hidden by
 * integer id.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.ChooseYourOwnFeature.Presenter
{
    public interface IChooseYourOwnFeatureCenterPanelView : IPresenterView
    {
        void ChangePanelDetailsBackground(string backgroundId);
        void ChangeDescription(int backgroundId);
        void HidePreviousDescription(int backgroundId);
    }
}
