/*
 * Plain data for the floor table: each item pairs a floor index with its LevelBarFloorType, and
 * LevelBarStateFloorsHolder wraps the list that the level bar hands to its table model. The holder
 * keeps a reference to the list it is given, not a copy.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.Interactor;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.Model
{
    public class LevelBarFloorItemStateHolder
    {
        public LevelBarFloorType ItemType
        {
            get;
        }

        public int Index
        {
            get;
        }

        public LevelBarFloorItemStateHolder(int index, LevelBarFloorType itemType)
        {
            ItemType = itemType;
            Index = index;
        }
    }

    public class LevelBarStateFloorsHolder : ILevelBarStateFloorsHolder
    {
        public List<LevelBarFloorItemStateHolder> Items
        {
            get; private set;
        }

        public LevelBarStateFloorsHolder(List<LevelBarFloorItemStateHolder> items)
        {
            Items = items;
        }
    }
}
