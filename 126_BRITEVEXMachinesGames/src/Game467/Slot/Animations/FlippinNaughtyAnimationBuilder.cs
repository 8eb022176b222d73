/*
 * Builds the animation for wins that contain the icon with id 13. GetBonusIconPositionInfos asks a
 * win-line command for every position of that icon in the spin response. GetBonusWinIconsAnimation
 * returns a series: play that icon's sound, animate all found positions in parallel, then stop the
 * sound. With fewer than seven positions the series stays empty, so callers can always sequence
 * its result.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Games.Game467.Slot.Animations
{
    public class FlippinNaughtyAnimationBuilder
    {
        private const int BonusGameIconId = 13;

        public AbstractIntervalAction GetBonusWinIconsAnimation(
            SpinResponseEx currentResponse, ReelEngine reelEngine, IIconModel iconModel)
        {
            var result = SeriesActionBuilder.CreateActionBuilder();

            var winInfos = GetBonusIconPositionInfos(currentResponse);
            // The threshold is seven positions. For example, six matches skip the block, and
            // Build() returns an empty series.
            if (winInfos.Count >= 7)
            {
                // The sound is taken from the first entry's icon, because the request in
                // GetBonusIconPositionInfos asks for id 13 only.
                var sound = iconModel.GetIconSound(winInfos[0].IconId);

                result.Add(new PlaySoundAction(sound));

                var playIconAnimationsInParallel = ParallelActionBuilder.CreateActionBuilder();
                foreach (var winInfo in winInfos)
                {
                    playIconAnimationsInParallel.Add(new PlayIconAnimationAction(reelEngine, winInfo, ""));
                }

                // The parallel group sits between play and stop, so the sound runs until the last
                // icon animation ends.
                result.AppendBuilder(playIconAnimationsInParallel);

                result.Add(new StopSoundAction(sound));
            }

            return result.Build();
        }

        private List<ReelLinePositionIconInfo> GetBonusIconPositionInfos(SpinResponseEx currentResponse)
        {
            var iconIdList = new List<int>{BonusGameIconId};

            var command = new GetReelLinePositionIconInfosByIconIdFromWinLinesCommand(currentResponse, iconIdList);

            return command.GetCommandResult();
        }
    }
}
