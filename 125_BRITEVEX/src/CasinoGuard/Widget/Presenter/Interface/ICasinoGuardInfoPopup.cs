/*
 * Declares an info popup that reports info button clicks, reads and writes its timer text, sets
 * the prize text, adds reward icon nodes and closes itself.
 */
using System;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.Widget.Presenter.Interface
{
    public interface ICasinoGuardInfoPopup : IPresenterView
    {
        event Action InfoBtnClicked;
        
        string GetTimerText();
        
        void SetTimerText(string text);
        
        void SetCoinPrize(string text);
        
        void AddRewardIcons(List<AbstractNode> rewards);
        
        void ClosePopup();
        
        void ShowInnerCircle();
    }
}
