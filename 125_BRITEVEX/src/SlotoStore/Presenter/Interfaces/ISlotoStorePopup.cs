/*
 * View contract for the store popup: it exposes scroll bounds and containers, takes a scroll table
 * and a replacement background, shows loyalty status and a countdown, and raises PopupShown.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.SlotoStore.Presenter.Interfaces
{
    public interface ISlotoStorePopup : IPresenterView
    {
        Rectangle ScrollBounds
        {
            get;
        }

        ContainerNode StampCardsContainer
        {
            get;
        }

        void AddScroll(TableNode scroll);
        void ReplaceDefaultBackground(WebImageCachedNode webImageNode);

        void SetStatusName(LoyaltyStatus status);

        BitmapTextNode TrsUserLevelContainer
        {
            get;
        }
        BitmapTextNode TrsGetStatusNameContainer
        {
            get;
        }
        ControlNode TrsIconContainer
        {
            get;
        }

        event Action PopupShown;

        /// <summary>
        /// UpdateCountDownTimer takes the remaining time as text, so formatting happens in the
        /// caller; the view itself only offers the three TimerText strings below.
        /// </summary>
        void UpdateCountDownTimer(string secondsLeft);

        string TimerTextHoursMinutes
        {
            get;
        }
        string TimerTextHours
        {
            get;
        }
        string TimerTextMinutes
        {
            get;
        }
    }
}
