/*
 * Builds a move animation that carries a resource node to a cell on the reels of one game field.
 * Positions arrive as single numbers, and GetPositionOnReels splits each one into a reel and a
 * line using the reel count of the matching ReelEngine. The engine data in the PositionOnReelsDto
 * message then turns that cell into a local point. An optional from position snaps the node there
 * first, and the interpolation function comes from the message or defaults to a straight line.
 */
using System;
using System.Collections.ObjectModel;
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.Configs;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using Monosyne;
using Linq.Extras;
using MinigameEngine.Infrastructure.Executor.CustomAction;
using static ArtEngine.Core.ArtEngine.SlotEngineExt;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Exec
{
    public class MoveToReelPositionExec : BaseActionExec
    {
        private readonly string _condition;
        private readonly string _resId;
        private readonly string _fromPosition;
        private readonly string _toPosition;
        private readonly string _duration;
        private readonly string _gameField;
        private readonly ReadOnlyCollection<ReelEngine> _reelEngines;
        private readonly string _interpolationFunction;

        public MoveToReelPositionExec(string condition, string resId, string fromPosition, string toPosition, string duration, string gameField, string interpolationFunction, ReadOnlyCollection<ReelEngine> reelEngines, ExecInitContext initContext) : base(initContext)
        {
            _condition = condition;
            _resId = resId;
            _fromPosition = fromPosition;
            _toPosition = toPosition;
            _duration = duration;
            _gameField = gameField;
            _reelEngines = reelEngines;
            _interpolationFunction = interpolationFunction;
        }

        protected override async Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            bool condition = SlotEngineExt.GetCondition(_condition, context.Message);
            if (!condition)
            {
                return new EmptyIntervalAction(0);
            }

            var node = await GetResource<AbstractNode>(_resId, context.Message);
            var to = GetPositionOnReels(context.Message, _toPosition);
            int duration = int.Parse(SlotEngineExt.ModifyName(_duration, context.Message));
            Func<Vector2D, Vector2D, float, Vector2D> interpolationFunction;
            if (!_interpolationFunction.IsNullOrEmpty())
            {
                interpolationFunction = context.Message.GetMessage<Func<Vector2D, Vector2D, float, Vector2D>>(_interpolationFunction);
            }
            else
            {
                // The default is linear: from (0,0) to (10,20) at t = 0.25 it gives (0,0) +
                // (10,20) * 0.25 = (2.5,5), with t = 0 at the start and t = 1 at the end.
                interpolationFunction = (a, b, t) => a + (b - a) * t;
            }

            if (!_fromPosition.IsNullOrEmpty())
            {
                // The start position is set at build time, so the node jumps there as soon as the
                // action is created, before it is played.
                node.TransformModel.Position = GetPositionOnReels(context.Message, _fromPosition);
            }

            var action = new MoveToPosition(node, to)
                .WithInterpolateFunction(interpolationFunction)
                .WithDuration(duration);
            return action;
        }

        private Vector2D GetPositionOnReels(IDataMessage message, string positionData)
        {
            // Blank game field text means index 0; the same index picks both the dto engine data
            // and the ReelEngine whose reel count splits the position.
            int gameFieldIndex = string.IsNullOrWhiteSpace(_gameField) ? 0 : int.Parse(SlotEngineExt.ModifyName(_gameField, message));
            var dto = message.GetMessage<PositionOnReelsDto>(nameof(PositionOnReelsDto));
            var dtoPositionOnReels = dto.GetPositionOnReelsEngineDto(gameFieldIndex);
            var gameField = _reelEngines[gameFieldIndex];
            int position = int.Parse(SlotEngineExt.ModifyName(positionData, message));
            int reel = position % gameField.ReelConfig.ReelCount;
            int line = position / gameField.ReelConfig.ReelCount;
            return dtoPositionOnReels.GetLocalPositionOnReels(reel, line);
        }
    }
}
