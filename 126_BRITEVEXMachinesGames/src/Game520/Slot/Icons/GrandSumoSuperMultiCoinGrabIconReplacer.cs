/*
 * Keeps the view reels of other game fields in step with the starting engine during super multi
 * coin grab. Each call first fills empty cells with a random configured respin target icon. A call
 * for the starting engine snapshots its reels; a later call for another field, when game field 0
 * will not be active, copies that snapshot in and reports a replacement. The starting engine must
 * therefore be processed before the others.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using BRITEVEX.Machines.Games.Game520.Slot.Utils;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Shared.Utils;

namespace BRITEVEX.Machines.Games.Game520.Slot.Icons
{
    public class GrandSumoSuperMultiCoinGrabIconReplacer : IIconReplacer
    {
        private readonly int _startingEngineIndex;
        private readonly ISlotComponents520Configuration _configuration;
        private List<List<int>> _startingViewReels = new List<List<int>>();

        public GrandSumoSuperMultiCoinGrabIconReplacer(int startingEngineIndex, ISlotComponents520Configuration configuration)
        {
            _startingEngineIndex = startingEngineIndex;
            _configuration = configuration;
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            bool isReplaced = false;
            var isSuperMultiCoinGrab = iconReplaceContext.SpinResponse.GetCoinGrabType(_configuration) == GrandSumoCoinGrabType.SuperMultiCoinGrab;
            // Runs before the snapshot is taken, so zero cells are already filled in the stored
            // starting reels.
            CorrectEmptySpaces(iconReplaceContext);
            if (_startingEngineIndex == iconReplaceContext.GameFieldId)
            {
                CopyViewReels(iconReplaceContext.ViewReels);
            }
            else if (!iconReplaceContext.EngineSwitcher.WillBeActiveGameField(0, iconReplaceContext.SpinResponse))
            {
                CloneViewReels(iconReplaceContext, isSuperMultiCoinGrab);
                // Reported as replaced even when the copy is skipped because the spin is not a
                // super multi coin grab or no snapshot exists yet.
                isReplaced = true;
            }

            return isReplaced;
        }

        private void CloneViewReels(IconReplaceContext iconReplaceContext, bool isSuperMultiCoinGrab)
        {
            var viewReels = iconReplaceContext.ViewReels;
            var isStartingViewReelsEmpty = _startingViewReels.IsNullOrEmpty();
            for (var i = 0; i < viewReels.Count; i++)
            {
                for (var j = 0; j < viewReels[i].Count; j++)
                {
                    // The snapshot is read with this view's indexes, so it must have at least as
                    // many reels and cells as the current view.
                    if (isSuperMultiCoinGrab && !isStartingViewReelsEmpty)
                    {
                        viewReels[i][j] = _startingViewReels[i][j];
                    }
                }
            }
        }

        private void CorrectEmptySpaces(IconReplaceContext iconReplaceContext)
        {
            var viewReels = iconReplaceContext.ViewReels;
            for (var i = 0; i < viewReels.Count; i++)
            {
                for (var j = 0; j < viewReels[i].Count; j++)
                {
                    if (viewReels[i][j] == 0)
                    {
                        viewReels[i][j] = _configuration.ReSpinTargetIconReplace[RandomUtils.GetIntRandom(0, _configuration.ReSpinTargetIconReplace.Length - 1)];
                    }
                }
            }
        }

        private void CopyViewReels(List<List<int>> viewReels)
        {
            // The outer list is new, but each reel list is the same object as in the view, so
            // later edits to those lists show in the snapshot.
            _startingViewReels = new List<List<int>>(viewReels);
        }
    }
}
