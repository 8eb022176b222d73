/*
 * Disposable panel component initialized with a mini-game bottom panel and its parameter object.
 */
using System;
using BRITEVEX.StampCards.View.Reward.Interfaces;
using BRITEVEX.StampCards.View.Reward.Presenter;

namespace BRITEVEX.StampCards.View.Reward
{
    public interface IStampMiniGamePanelComponent : IDisposable
    {
        void InitBottomPanel(IStampMiniGameBottomPanel miniGameBottomPanel, IStampMiniGameBottomPanelParameters stampMiniGamePresenterParameters);
    }
}
