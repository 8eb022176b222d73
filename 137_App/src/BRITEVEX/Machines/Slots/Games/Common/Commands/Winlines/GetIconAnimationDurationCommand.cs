// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines.GetIconAnimationDurationCommand is used here but not held by this program.
// The duration of an icon's animation: the named state (the icon's own animation when none is named) of the reel
// engine's animated icon.
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines
{
    public class GetIconAnimationDurationCommand : ICommandWithResult<float>
    {
        private readonly ReelEngine _reelEngine;
        private readonly int _drawableIndex;
        private readonly string _animationName;

        public GetIconAnimationDurationCommand(ReelEngine reelEngine, int drawableIndex)
            : this(reelEngine, drawableIndex, Monosyne.Fsm.BaseState.DefaultStateId)
        {
        }

        public GetIconAnimationDurationCommand(ReelEngine reelEngine, int drawableIndex, string animationName)
        {
            _reelEngine = reelEngine;
            _drawableIndex = drawableIndex;
            _animationName = animationName;
        }

        public float Result { get; private set; }

        public void Execute()
        {
            var icon = ((IIconModel)_reelEngine?.IconModel)?.Icon(0, _drawableIndex, true) as ControlNode;
            Result = icon == null ? 0f : icon.FindStateDuration(_animationName);
        }
    }
}
