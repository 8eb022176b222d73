// Stand-in for the engine's reel-position action (Monosyne.Actions.Interval.ChangePositionOnReelAction): when it runs, the node
// (read then, from its source) is placed over a reel cell of a reel engine, at the cell's world position; with the last flag the
// move waits for the action's end.
using System;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using Monosyne.Models;
using Monosyne.Scene.V3;

namespace Monosyne.Actions.Interval
{
    public class ChangePositionOnReelAction : AbstractIntervalAction
    {
        private readonly PositionOnReelsEngineDto _positionOnReels;
        private readonly int _reelIndex;
        private readonly int _lineIndex;
        private readonly Func<AbstractNode> _nodeSource;
        private readonly bool _changeOnEnd;
        private bool _changed;

        public ChangePositionOnReelAction(PositionOnReelsEngineDto positionOnReels, int reelIndex, int lineIndex, Func<AbstractNode> nodeSource, bool changeOnEnd = false)
        {
            _positionOnReels = positionOnReels;
            _reelIndex = reelIndex;
            _lineIndex = lineIndex;
            _nodeSource = nodeSource ?? throw new InvalidOperationException("ChangePositionOnReelAction - node source is null.");
            _changeOnEnd = changeOnEnd;
        }

        public ChangePositionOnReelAction(PositionOnReelsEngineDto positionOnReels, IIconLocation iconLocation, Func<AbstractNode> nodeSource, bool changeOnEnd = false)
            : this(positionOnReels, iconLocation.ReelIndex, iconLocation.LineIndex, nodeSource, changeOnEnd)
        {
        }

        public override void End()
        {
            if (!_changed && _changeOnEnd)
                ChangePosition();
            base.End();
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            if (!_changeOnEnd)
                ChangePosition();
            return true;
        }

        private void ChangePosition()
        {
            var node = _nodeSource();
            var world = _positionOnReels.GetWorldPositionOnReels(_reelIndex, _lineIndex);
            var parent = node.Parent?.TransformModel ?? new TransformModel();
            node.TransformModel.Position = parent.InvertTransformVector(ref world);
            _changed = true;
        }
    }
}
