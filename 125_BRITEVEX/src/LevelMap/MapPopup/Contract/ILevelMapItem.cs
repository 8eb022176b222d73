/*
 * Represents a road item that ILevelMapItemsRepository hands out and takes back; it accepts a
 * milestone or a simple level view model, exposes its scroll item and visibility, plays appearing
 * and hiding, and handles touches passed in from outside.
 */
using System;
using Monosyne;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.MapPopup.ViewModel;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapItem : IDisposable
    {
        void SetData(LevelMapMilestoneItemViewModel viewModel);
        void SetData(LevelMapLevelItemViewModel viewModel);
        ILevelMapScrollItem ScrollItem { get; }
        bool IsVisible { get; }
        void PlayAppearing();
        void PlayHiding();
        void HandleExternalTouch(Point touchPoint);
    }
}
