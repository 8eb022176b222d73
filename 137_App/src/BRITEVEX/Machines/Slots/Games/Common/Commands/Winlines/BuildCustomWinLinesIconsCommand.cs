// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines.BuildCustomWinLinesIconsCommand is used here but not held by this program.
// The animation of the special icons of a spin's win lines: group after group (each keyed by the icon's drawable id),
// the group's icons animate together with the icon's sound, for as long as that icon's animation lasts. No groups: an
// empty action.
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines
{
    public partial class BuildCustomWinLinesIconsCommand : ICommandWithResult<AbstractIntervalAction>
    {
        private readonly WinLineDto _winLineDto;
        private readonly List<KeyValuePair<int, List<IconIndex>>> _customAnimatedIcons;
        private readonly Func<WinLineDto, int, float> _getIconAnimationDuration;
        private readonly Func<WinLineDto, IconIndex, float, AbstractIntervalAction> _getWinLineIconAnimation;
        private readonly Func<WinLineDto, int, float, AbstractIntervalAction> _getWinLineSoundAction;

        public BuildCustomWinLinesIconsCommand(WinLineDto winLineDto, List<KeyValuePair<int, List<IconIndex>>> customAnimatedIcons,
            Func<WinLineDto, int, float> getIconAnimationDuration,
            Func<WinLineDto, IconIndex, float, AbstractIntervalAction> getWinLineIconAnimation,
            Func<WinLineDto, int, float, AbstractIntervalAction> getWinLineSoundAction)
        {
            _winLineDto = winLineDto;
            _customAnimatedIcons = customAnimatedIcons;
            _getIconAnimationDuration = getIconAnimationDuration;
            _getWinLineIconAnimation = getWinLineIconAnimation;
            _getWinLineSoundAction = getWinLineSoundAction;
        }

        public AbstractIntervalAction Result { get; private set; }

        public void Execute()
        {
            var groups = new List<AbstractIntervalAction>();
            foreach (var group in _customAnimatedIcons ?? new List<KeyValuePair<int, List<IconIndex>>>())
            {
                var duration = _getIconAnimationDuration(_winLineDto, group.Key);
                var actions = new List<AbstractIntervalAction> { _getWinLineSoundAction(_winLineDto, group.Key, duration) };
                actions.AddRange(group.Value.Select(icon => _getWinLineIconAnimation(_winLineDto, icon, duration)));
                groups.Add(new ParallelInterval(actions.Where(action => action != null)));
            }
            Result = groups.Count == 0 ? new EmptyIntervalAction() : (AbstractIntervalAction)new SequenceInterval(groups);
        }
    }
}
