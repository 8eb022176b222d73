/*
 * Reports scrolling through ScrollChanged and touches through TouchAppeared with a point, and
 * exposes a read-only ScrollOffset next to the scroll area, completion, frame update, lock and
 * geometry roles.
 */
using System;
using Monosyne;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapPopupItemsScrollView : IPresenterView, ILevelMapScrollArea,
        ILevelMapPopupCompleter, ILevelMapPopupFrameUpdate, ILevelMapPopupScrollLock, ILevelMapPopupScroll
    {
        event Action ScrollChanged;
        event Action<Point> TouchAppeared;
        float ScrollOffset { get; }
    }
}
