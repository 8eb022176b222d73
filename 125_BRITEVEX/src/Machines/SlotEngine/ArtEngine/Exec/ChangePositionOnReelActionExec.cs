/*
 * Builds an action that places a container node, taken from resources, at a reel and line cell of
 * one game field. CreateAction checks the condition and resolves the reel, line and game field
 * text against the message. It then picks the engine data for that field from the
 * PositionOnReelsDto message and passes it, with the node, to ChangePositionOnReelAction. When
 * wrapIcon parses as true, WrapIcon first moves the node under a new ReferenceNode, and the action
 * receives that wrapper instead of the node.
 */
using System;
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Exec
{
    public class ChangePositionOnReelActionExec : BaseActionExec
    {
        private readonly string _resId;
        private readonly string _positions;
        private readonly string _reel;
        private readonly string _line;
        private readonly string _gameField;
        private readonly string _condition;
        private readonly bool _wrapIcon;
        private readonly bool _isDebug;

        public ChangePositionOnReelActionExec(string condition, string resId, string positions, string reel, string line, string gameField, string wrapIcon, ExecInitContext initContext, bool isDebug = false) : base(initContext)
        {
            _condition = condition;
            _resId = resId;
            _positions = positions;
            _reel = reel;
            _line = line;
            _gameField = gameField;
            // bool.TryParse leaves _wrapIcon false for null, for empty text, and for any text
            // other than true or false in any letter case, so wrapping is off unless it is asked
            // for.
            bool.TryParse(wrapIcon, out _wrapIcon);
            _isDebug = isDebug;
        }

        protected override async Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            bool condition = GetCondition(_condition, context.Message);
            if (!condition)
            {
                return new EmptyIntervalAction(0);
            }

            int reel = int.Parse(ModifyName(_reel, context.Message));
            int line = int.Parse(ModifyName(_line, context.Message));
            // An empty or blank game field falls back to index 0, while reel and line must always
            // resolve to integers or int.Parse throws.
            int gameFieldIndex = string.IsNullOrWhiteSpace(_gameField) ? 0 : int.Parse(ModifyName(_gameField, context.Message));
            var dto = context.Message.GetMessage<PositionOnReelsDto>(nameof(PositionOnReelsDto));
            var engine = dto.GetPositionOnReelsEngineDto(gameFieldIndex);
            var containerNode = await GetResource<ContainerNode>(_resId, context.Message);
            var res = containerNode;
            if (_wrapIcon)
            {
                // Wrapping happens here, when the action is built, not when it runs, so the scene
                // graph has already changed even if the action is never played.
                var bonusIcons = WrapIcon(res);
                return new ChangePositionOnReelAction(engine, reel, line, () => bonusIcons, false);
            }
            else
            {
                return new ChangePositionOnReelAction(engine, reel, line, () => res, false);
            }
        }

        /// <summary>
        /// The icon must have a ContainerNode parent: any other parent type fails the cast, and no
        /// parent leaves parent null so RemoveChild throws. The icon is detached before it joins
        /// the wrapper, and the wrapper is then added to the old parent in its place.
        /// </summary>
        protected ReferenceNode WrapIcon(ContainerNode icon)
        {
            var wicon = new ReferenceNode(icon.Game);
            var parent = (ContainerNode)icon.Parent;
            parent.RemoveChild(icon);
            wicon.AddChild(icon);
            parent.AddChild(wicon);
            return wicon;
        }
    }
}
