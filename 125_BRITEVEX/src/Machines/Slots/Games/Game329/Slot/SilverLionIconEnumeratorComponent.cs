/*
 * Supplies the reel strips used by the icon enumerator, keeping one set for regular spins and one
 * for free spins. Both are copies of StartGameResponse.SpinedReels passed through
 * CorrectWildIcons. The free spin set also turns icon 1 into random icons. Handlers on the general
 * free spin start and stop events switch the enumerator between the two sets.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Components;
using ReelsEngine.BaseGame;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Game329.Slot
{
    class SilverLionIconEnumeratorComponent : IconEnumeratorComponent
    {
        private List<List<int>> _regularSpinedReels;
        private List<List<int>> _freeSpinedReels;

        protected override void OnStart()
        {
            base.OnStart();
            // Built on each start; cells holding icon 1 get a random icon in 3..11 before the wild
            // check.
            _freeSpinedReels = CorrectWildIcons(StartGameResponse.SpinedReels, new [] {1});
            GameEnvironment.SlotState.StartGeneralFreeSpins += OnStartGeneralFreespins;
            GameEnvironment.SlotState.StopGeneralFreeSpins += OnStopGeneralFreespins;
        }

        protected override void OnStop()
        {
            GameEnvironment.SlotState.StartGeneralFreeSpins -= OnStartGeneralFreespins;
            GameEnvironment.SlotState.StopGeneralFreeSpins -= OnStopGeneralFreespins;
        }


        private void OnStopGeneralFreespins(SpinResponseEx obj)
        {
            // _regularSpinedReels is filled the first time GetSpinedReels runs.
            GameEnvironment.IconEnumerator.SetSpinedReels(_regularSpinedReels);
        }

        private void OnStartGeneralFreespins(SpinResponseEx obj)
        {
            GameEnvironment.IconEnumerator.SetSpinedReels(_freeSpinedReels);
        }

        protected override List<List<int>> GetSpinedReels()
        {
            // Caches the regular set on the first call, with no extra icons replaced.
            return _regularSpinedReels ?? (_regularSpinedReels = CorrectWildIcons(StartGameResponse.SpinedReels, new int[0]));
        }

        /// <summary>
        /// Returns a corrected copy of initReels, so each strip set is built from the same original lists.
        /// Walks row by row across all reels; after three wilds in a row, the next six cells are
        /// overwritten with random icons in 3..11 and counting resets.
        /// </summary>
        private List<List<int>> CorrectWildIcons(List<List<int>> initReels, int[] otherIconsToReplace)
        {
            int startCorrectingfCounter = -1;
            int wildsInARow = 0;
            initReels = initReels.Select(r => r.ToList()).ToList();

            var rnd = GameEnvironment.RootScene.Game.Random;
            // Every reel must be as long as the first one, because i indexes all of them.
            for (int i = 0; i < initReels[0].Count; i++)
            {
                for (int j = 0; j < initReels.Count; j++)
                {
                    // icon keeps the value read before any replacement, so the wild check below
                    // sees the original strip.
                    var icon = initReels[j][i];

                    if (otherIconsToReplace.Contains(icon))
                        initReels[j][i] = rnd.Next(3, 12);

                    // Counting continues past row ends, so a run can span the last reels of one
                    // row and the first reels of the next. Example: wilds in consecutive cells k,
                    // k+1, k+2 make cells k+3 through k+8 random, and wilds inside those six cells
                    // are not counted.
                    if (startCorrectingfCounter < 0)
                    {
                        if (_wildIndexes.Contains(icon))
                            wildsInARow++;
                        else
                            wildsInARow = 0;
                        if (wildsInARow > 2)
                            startCorrectingfCounter = 0;
                    }
                    else
                    {
                        startCorrectingfCounter++;
                        initReels[j][i] = rnd.Next(3, 12);

                        // The counter reaches 6 on the sixth overwritten cell, which ends the run
                        // and restarts counting at the next cell.
                        if (startCorrectingfCounter > 5)
                        {
                            startCorrectingfCounter = -1;
                            wildsInARow = 0;
                        }
                    }
                }
            }
            return initReels;
        }

        /// <summary>
        /// The wild ids for this check are fixed here and are not taken from Params.WildIcons.
        /// </summary>
        private readonly int[] _wildIndexes = {2, 12};
    }
}
