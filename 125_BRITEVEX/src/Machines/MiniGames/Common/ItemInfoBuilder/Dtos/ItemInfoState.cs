/*
 * Flag states for an item info; Dim, Win and Lose can be combined.
 */
using System;

namespace BRITEVEX.Machines.MiniGames.Common.ItemInfoBuilder.Dtos
{
    [Flags]
    public enum ItemInfoState
    {
        None,
        Dim=0x1,
        Win=0x2,
        Lose=0x4
    }
}
