/*
 * Forms the scene view behind a road item; it is itself a scroll item and disposable owner, takes
 * milestone or level view models, reports Width and visibility, and plays appearing and hiding.
 */
using System;
using ContentSystem.Scenes;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapItemView : IPresenterView, IDisposableOwner, ILevelMapScrollItem, IDisposable
    {
        void SetData(LevelMapMilestoneItemViewModel model);
        void SetData(LevelMapLevelItemViewModel model);
        int Width { get; }
        bool IsVisible { get; }
        void PlayAppearing();
        void PlayHiding();
    }
}
