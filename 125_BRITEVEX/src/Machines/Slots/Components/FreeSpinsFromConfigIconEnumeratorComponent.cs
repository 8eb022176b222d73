/*
 * Builds the regular and free-spin reel strips from the two spun-reel arrays in the game config
 * and hands the icon enumerator the right set when the component starts. The parent class stores
 * the results of GetRegularSpinReels and GetFreeSpinReels during initialization and swaps between
 * them when general free spins start and stop. This class overrides both getters and picks the
 * first set at start from the current slot state.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Components;

namespace BRITEVEX.Machines.Slots.Components
{
    /// <summary>
    /// Just like FreeSpinsTruncatedIconEnumeratorComponent, but allows to get spinned reels from config
    /// </summary>
    internal class FreeSpinsFromConfigIconEnumeratorComponent : FreeSpinsTruncatedIconEnumeratorComponent
    {
        /// <summary>
        /// Runs after the base start handlers are attached, so a game already in regular free spins
        /// begins on the free-spin strip and otherwise on the regular one.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            GameEnvironment.IconEnumerator
                .SetSpinedReels(GameEnvironment.SlotState.IsRegularFreespins ? _freeSpinReels : _regularSpinReels);
        }

        protected override List<List<int>> GetRegularSpinReels()
        {
            return CreateSpinnedReels(GameEnvironment.GameConfig.StaticConfig.SpinedReels);
        }

        protected override List<List<int>> GetFreeSpinReels()
        {
            return CreateSpinnedReels(GameEnvironment.GameConfig.FreeSpinConfig.SpinedReels);
        }

        /// <summary>
        /// Turns per-column config arrays into rows: the outer config index is the column and the
        /// inner index is the cell, while each output list holds one icon per column. A null config
        /// gives an empty list.
        /// </summary>
        private List<List<int>> CreateSpinnedReels(int[][] additionalSpinedReels)
        {
            var spinedReels = new List<List<int>>();
            if (additionalSpinedReels == null)
            {
                return spinedReels;
            }

            var reelCells = additionalSpinedReels.First().Length;
            // After this, reelCells is the length of the shortest column array, so every column is
            // read only up to that length.
            reelCells = additionalSpinedReels.Select(additionalSpinedReel => additionalSpinedReel.Length)
                                             .Concat(new[] {reelCells})
                                             .Min();
            // Each column gets its own random start offset below reelCells, so the rows come out
            // shifted differently per column.
            var additionalSpinOffsets = new int[Params.SlotColumns];
            var random = GameEnvironment.RootScene.Game.Random;
            for (var i = 0; i < additionalSpinOffsets.Length; i++)
            {
                additionalSpinOffsets[i] = random.Next(0, reelCells);
            }

            for (var cellIndex = 0; cellIndex < reelCells; cellIndex++)
            {
                var spinedReel = new List<int>(Params.SlotColumns);
                for (var reelIndex = 0; reelIndex < Params.SlotColumns; reelIndex++)
                {
                    // The modulo wraps the shifted position around the shortened column. For
                    // example, with reelCells 4 and offsets [1, 3, 0], cellIndex 2 reads positions
                    // 3, 1 and 2.
                    var index = (cellIndex + additionalSpinOffsets[reelIndex]) % reelCells;
                    spinedReel.Add(additionalSpinedReels[reelIndex][index]);
                }

                spinedReels.Add(spinedReel);
            }

            return spinedReels;
        }
    }
}
