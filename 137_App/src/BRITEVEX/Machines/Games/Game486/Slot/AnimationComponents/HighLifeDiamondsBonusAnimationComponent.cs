// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game486.Slot.AnimationComponents.HighLifeDiamondsBonusAnimationComponent
// is used here but not held by this program (516 builds on it): machine 486's bonus animation, the data-driven one whose win lines
// are followed by the animation of the icons on them (on the machine's reel engine) and by the feature after the win lines (none
// by itself; 516 gives its own).
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.Machines.Games.Game486.Slot.AnimationComponents
{
    public partial class HighLifeDiamondsBonusAnimationComponent : DataDrivenBonusAnimationComponent
    {
        public HighLifeDiamondsBonusAnimationComponent(MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, MegaWinPopupComponent megaWinComponent,
            AnimationPlayerComponent animationPlayer)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
        }

        /// <summary>The win lines, then the win icons' animation, then the feature after the win lines.</summary>
        protected override AbstractIntervalAction GetWinLineFeatureAnimation(SpinResponseEx currentResponse) =>
            new SeriesAction(
                base.GetWinLineFeatureAnimation(currentResponse),
                GetActiveWinIconsAnimation(currentResponse, GameEnvironment.ReelEngine),
                GetFeatureAnimationAfterWinLines());

        /// <summary>The animation of the win icons (GetWinIconPositionInfos) on the reel engine, all at once.</summary>
        public virtual AbstractIntervalAction GetActiveWinIconsAnimation(SpinResponseEx currentResponse, ReelEngine reelEngine)
        {
            if (reelEngine == null)
                return new EmptyIntervalAction(0);
            var actions = (GetWinIconPositionInfos(currentResponse) ?? new List<ReelLinePositionIconInfo>())
                .Select(icon => (AbstractIntervalAction)new FuncIntervalAction(() =>
                {
                    var entity = reelEngine.GetStopedEntity(icon.ReelIndex, icon.LineIndex);
                    if (entity != null)
                        reelEngine.StartAnimation(entity, string.Empty);
                }, true))
                .ToArray();
            return actions.Length == 0 ? new EmptyIntervalAction(0) : (AbstractIntervalAction)new ParallelInterval(actions);
        }

        protected virtual AbstractIntervalAction GetFeatureAnimationAfterWinLines() => new EmptyIntervalAction(0);

        /// <summary>Every icon on the answer's win lines, once a place.</summary>
        protected virtual List<ReelLinePositionIconInfo> GetWinIconPositionInfos(SpinResponseEx currentResponse) =>
            currentResponse.Combination.GetAll().GetWinLines()
                .SelectMany(line => line.Icons)
                .GroupBy(icon => icon.Position)
                .Select(group => group.First())
                .ToList();
    }
}
