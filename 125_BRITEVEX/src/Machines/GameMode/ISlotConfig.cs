using System.Collections.Generic;
using BRITEVEX.Machines.FilledIcons;
using BRITEVEX.Machines.GameMode.SpinStrategy;

namespace BRITEVEX.Machines.GameMode
{
    /// <summary>
    /// Static layout and paytable of a slot.
    /// </summary>
    public interface ISlotConfig
    {
        /// <summary>
        /// Wilds holds icon ids and is expected to be a subset of IconIds.
        /// </summary>
        int[] IconIds {get; }
        int[] Wilds { get; }

        /// <summary>
        /// Reel positions run from 0 to ReelsCount - 1, and rows from 0 to RowsCount - 1.
        /// </summary>
        int ReelsCount { get; }
        int RowsCount { get; }

        /// <summary>
        /// i - line number, j - x position
        /// </summary>
        int[][] LinesInfo { get; }

        /// <summary>
        /// Icons winAmount. dictionary iconId -> (dictionary ichonX -> winAmount)
        /// All winAmounts for base bet 
        /// </summary>
        Dictionary<int, Dictionary<int, double>> IconsWinAmounts { get; }
        /// <summary>
        /// Call this after the properties are filled, so that derived data can be built.
        /// </summary>
        void PostInit();
    }
}
