/*
 * Disposable rewards layout view: exposes its node, sets a row count, and adds items by row
 * number, each both AbstractNode and ILayoutElementHolder.
 */
using Monosyne.Layouts;
using Monosyne.Scene.V3;
using System;

namespace BRITEVEX.ElevatorMiniGame.Game.Rewards.View
{
    public interface IElevatorRewardsLayoutView : IDisposable
    {
        AbstractNode Node { get; }
        void SetRowsCount(int number);
        void AddItem<T>(int rowNumber, T item) where T : AbstractNode, ILayoutElementHolder;
    }
}
