/*
 * Shows the map finish screen: callers set the coins value, show it, start its animation and hide
 * it, while CollectClicked and HideFinishViewCompleted report back; IsFinishViewShown and
 * FinishCoinsRootPoint can be read.
 */
using System;
using Monosyne;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapFinishView : IPresenterView, IDisposable
    {
        event Action CollectClicked;
        event Action HideFinishViewCompleted;
        bool IsFinishViewShown { get; }
        Vector2D FinishCoinsRootPoint { get; }
        void SetFinishCoinsValue(double coinsValue);
        void ShowFinishView();
        void StartFinishViewAnimation();
        void HideFinishView();
    }
}
