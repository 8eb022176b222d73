/*
 * Creates a comparer for ordering IconsInfo items, chosen from the given slot parameters.
 */
using System.Collections.Generic;
using BRITEVEX.ReelsEngine;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts
{
    public interface IIconComparerFactory
    {
        IComparer<IconsInfo> Create(SlotParams slotParams);
    }
}
