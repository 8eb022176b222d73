/*
 * Runs the surprise gift popup: a Unit result content view with main and second reward slots
 * customizable through ILevelMapRewardCustomizable, one-gift or two-gift opening, showing and
 * closing, and the coins and gems placeholders.
 */
using Monosyne;
using System;
using ContentSystem.Scenes;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.SurpriseGift.Contract
{
    public interface ILevelMapSurpriseGiftView : IContentViewWithResult<Unit, AbstractNode>, IPresenterView, IDisposableOwner, ILevelMapExternalAnimationsParameters
    {
        event Action CollectClicked;
        event Action RewardsDisplayed;
        ILevelMapRewardCustomizable MainReward { get; }
        ILevelMapRewardCustomizable SecondReward { get; }
        void Show();
        void ClosePopup();
        void OpenSingleGift();
        void OpenTwoGifts();
    }
}
