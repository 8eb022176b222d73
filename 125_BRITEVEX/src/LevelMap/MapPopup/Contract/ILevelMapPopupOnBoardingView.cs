/*
 * Exposes the popup's onboarding tutorial view alongside frame update registration.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapPopupOnBoardingView : IPresenterView, ILevelMapPopupFrameUpdate
    {
        ILevelMapOnBoardingView OnBoardingView { get; }
    }
}
