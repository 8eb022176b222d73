/*
 * Scans the visible reels and starts at most one anticipation animation per reel. The animation
 * starts at the first icon that is listed in the anticipation config and is allowed on that reel.
 * An optional mapping function can turn raw icon ids into the ids the config uses before they are
 * looked up. Reels and lines are read in order, so the topmost qualifying icon on each reel is the
 * one that starts.
 */
using System;
using System.Collections.Generic;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Anticipators
{
    public class StartAllAnticipatorsCommand : ICommand
    {
        private readonly List<List<int>> _viewReels;
        private readonly IReelAnimationActivator _anticipatorActivator;
        private readonly IAnticipationConfig _anticipationConfig;
        private readonly Func<int, int> _getMappedIconIndexFunc;

        public StartAllAnticipatorsCommand(List<List<int>> viewReels,
            IReelAnimationActivator anticipatorActivator,
            IAnticipationConfig anticipationConfig,
            Func<int, int> getMappedIconIndexFunc = null)
        {
            _viewReels = viewReels;
            _anticipatorActivator = anticipatorActivator;
            _anticipationConfig = anticipationConfig;
            _getMappedIconIndexFunc = getMappedIconIndexFunc;
        }

        public void Execute()
        {
            // `_viewReels` is indexed by reel first, then by line. Its reel count is also passed
            // to GetIconPosition.
            for (int reelIndex = 0; reelIndex < _viewReels.Count; reelIndex++)
            {
                for (int lineIndex = 0; lineIndex < _viewReels[reelIndex].Count; lineIndex++)
                {
                    var iconId = _viewReels[reelIndex][lineIndex];
                    // Without a mapping function, raw ids are compared against AnticipationIcons
                    // as they are.
                    if (_getMappedIconIndexFunc != null)
                    {
                        iconId = _getMappedIconIndexFunc(iconId);
                    }

                    // The position of the icon in AnticipationIcons selects the matching row of
                    // AnticipationReels. The icon qualifies only if that row lists the current
                    // reel. For example, if the icon is at index 1 and AnticipationReels[1] is
                    // {2,3,4}, it starts only on reels 2, 3 and 4.
                    var anticipationIconIndex = Array.IndexOf(_anticipationConfig.AnticipationIcons, iconId);
                    if (anticipationIconIndex > -1
                        && Array.IndexOf(_anticipationConfig.AnticipationReels[anticipationIconIndex], reelIndex) > -1)
                    {
                        var parameters = new ReelActivatorParameters(reelIndex,
                            ReelsProbe.GetIconPosition(reelIndex, lineIndex, _viewReels.Count),
                            iconId,
                            0);

                        _anticipatorActivator.Start(parameters);
                        // This break leaves only the line loop, so scanning goes on with the next
                        // reel after one Start.
                        break;
                    }
                }
            }
        }
    }
}
