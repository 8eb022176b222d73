/*
 * Cell map presenter: ReInitMap rebuilds it from a RoomModel; it reports clicked cells, converts
 * positions to isometric cells, shows a tapping pointer and adds or removes nodes on the grid, and
 * unlike IPathFinder.FindPath its GetPath takes only start and goal, with no grid, allowed or
 * excluded cells.
 */
using Monosyne.Scene.V3;
using BRITEVEX.SocialLift.Room.CellMap.Model;
using BRITEVEX.SocialLift.Room.CellMap.Model.IsometricModel;
using BRITEVEX.SocialLift.Room.Model;
using System;
using Monosyne;

namespace BRITEVEX.SocialLift.Room.CellMap.Presenter
{
    public interface ICellMapPresenter
    {
        event Action<CellPosition> CellClicked;

        ContainerNode ViewContainer { get; }

        void ReInitMap(RoomModel roomModel);

        IsometricCell[] GetPath(CellPosition startPosition, CellPosition goalPosition);

        void ShowTapingPointer(Vector2D position);

        void AddObjectOnGrid(AbstractNode gridObject);

        void RemoveObject(AbstractNode gridObject);

        IsometricCell ToIsometricCell(CellPosition position);
    }
}
