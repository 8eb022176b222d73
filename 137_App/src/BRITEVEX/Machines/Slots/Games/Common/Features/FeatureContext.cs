// Written from the program's callers: FeatureContext (named by 125's feature builder, feature containers and the old
// jackpot indication, all under BRITEVEX.Machines.Slots.Games.Common.Features; the generator had put it under
// Monosyne.Actions.Interval and ...DataDrivenAnimationComponents). What the feature detectors, data builders and action
// sources read of one spin: the current and the previous response (their view reels, win lines and feature triggers),
// the icons' positions on the reels and the animation player.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace BRITEVEX.Machines.Slots.Games.Common.Features
{
    public class FeatureContext : IResponseFeatureContext, IActionFeatureContext
    {
        public FeatureContext(SpinResponseEx current, SpinResponseEx previous, PositionOnReelsDto positionOnReelsDto, IChannelControllable animationPlayer)
        {
            CurrentResponse = current;
            PreviousResponse = previous;
            PositionOnReelsDto = positionOnReelsDto;
            AnimationPlayer = animationPlayer;
        }

        public SpinResponseEx CurrentResponse { get; }

        public SpinResponseEx PreviousResponse { get; }

        public PositionOnReelsDto PositionOnReelsDto { get; }

        public IChannelControllable AnimationPlayer { get; }

        public IReadOnlyList<IReadOnlyList<int>> GetCurrentViewReels() => ViewReelsOf(CurrentResponse);

        public IReadOnlyList<IReadOnlyList<int>> GetPreviousViewReels() => ViewReelsOf(PreviousResponse);

        public IReadOnlyList<Line> GetCurrentWinLines() => CurrentResponse?.WinLines;

        public IReadOnlyList<Line> GetPreviousWinLines() => PreviousResponse?.WinLines;

        public NreFeaturesTrigger[] GetCurrentFeaturesTriggers() => CurrentResponse?.FeaturesTrigger;

        public NreFeaturesTrigger[] GetPreviousFeaturesTriggers() => PreviousResponse?.FeaturesTrigger;

        private static IReadOnlyList<IReadOnlyList<int>> ViewReelsOf(SpinResponseEx response) =>
            response?.ViewReels?.Select(reel => (IReadOnlyList<int>)reel).ToList();
    }
}
