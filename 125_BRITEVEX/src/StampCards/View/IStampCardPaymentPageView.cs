/*
 * Payment page stamp card view: it exposes content, reports timer expiry and tooltip requests,
 * sets up indications from a card model with bool results, draws stamps and highlights the last
 * one.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.StampCards.Api;
using BRITEVEX.StampCards.Model;

namespace BRITEVEX.StampCards.View
{
    public interface IStampCardPaymentPageView
    {
        event Action OnTimerExpired;
        event Action OnShowInfoTooltip;

        ControlNode Content
        {
            get;
        }

        bool IsLastStamp
        {
            get;
        }

        bool SetupIndication(StampCardModel cardModel);
        bool SetupMiniGameIndication(StampCardModel cardModel);

        void SetStamps(int maxStampsOnCard, StampType[] stampTypes);

        void HighlightLastStamp();

        Task ShowPaymentPageIntro(CancellationToken token);
    }
}
