/*
 * Cell map view: exposes the map container and a debug touch area, forwards touches as
 * MapTouchEvent with the touched widget and the event, shows a tapping pointer, and adds or
 * removes nodes on the map grid; the matching presenter method is spelled ShowTapingPointer.
 */
using Monosyne.Events;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System;
using Monosyne;

namespace BRITEVEX.SocialLift.Room.CellMap.View
{
    public interface ICellMap : IPresenterView , IDisposable
    {
        event Action<WidgetNode, AbstractTouchEvent> MapTouchEvent;

        ContainerNode CellMap { get; }

        WidgetNode DebugGridTouchArea { get; }

        void ShowTappingPointer(Vector2D position);

        void AddObjectOnMapGrid(AbstractNode gridObject);

        void RemoveObjectFromMapGrid(AbstractNode gridObject);
    }
}
