/*
 * Presenter view exposing the ask button of a big card popup: its two texts, its message icon, its
 * state, and a CardViewModel callback set through WithAdjustAskBtnAction.
 */
using System;
using BRITEVEX.Shared.Collectibles.ViewModel;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.SlotoCards.UI.Card
{
    public interface ICollectiblesBigCardAskPopup : IPresenterView
    {
        void UpdateAskButton();
        void WithAdjustAskBtnAction(Action<CardViewModel> action);
        void ShowMessageIconOnAskButton();
        void HideMessageIconOnAskButton();
        void SetOnAskBtnText(string text);
        void SetUnderAskBtnText(string text);
        /// <summary>
        /// Read-write, like IsAskButtonDisabled below.
        /// </summary>
        bool IsAskButtonHidden { set; get;}
        bool IsAskButtonDisabled { set; get;}
        void RightButtonShowAsk();
        void ShowAskBtnDisabledState();
        void ShowAskBtnUpState();
    }
}
