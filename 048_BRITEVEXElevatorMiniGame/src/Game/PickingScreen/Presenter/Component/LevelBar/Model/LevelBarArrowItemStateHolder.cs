/*
 * Plain data for the arrow column: each item carries only a fixed slot index, which
 * LevelBarArrowViewItem.SetData copies, and LevelBarArrowsStateHolder wraps the list bound to the
 * arrow table.
 */
using System;
using System.Collections.Generic;
using SF.Common.UI;
using SF.Common.UI.ModelView;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.Model
{
    public class LevelBarArrowItemStateHolder
    {
        public int Index
        {
            get;
        }

        public LevelBarArrowItemStateHolder(int index)
        {
            Index = index;
        }
    }

    public class LevelBarArrowsStateHolder : ILevelBarArrowsStateHolder
    {
        public List<LevelBarArrowItemStateHolder> Items
        {
            get; private set;
        }

        public LevelBarArrowsStateHolder(List<LevelBarArrowItemStateHolder> items)
        {
            Items = items;
        }
    }
}
