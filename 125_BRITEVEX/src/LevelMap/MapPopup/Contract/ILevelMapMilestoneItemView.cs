/*
 * Extends the item view for milestones with setting and hiding an icon, a reaching animation,
 * showing or disabling a tooltip, and a TouchArea widget node; the other listed bases already come
 * through ILevelMapItemView.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapMilestoneItemView : ILevelMapItemView, IPresenterView, IDisposableOwner, ILevelMapScrollItem, IDisposable
    {
        void SetIcon(string iconId);
        void PlayMilestoneReaching();
        void HideIcon();
        void ShowTooltip();
        void DisableTooltip();
        WidgetNode TouchArea { get; }
    }
}
