/*
 * Draws another node as if it were attached under a given parent transform. SetTargetTransformNode
 * chooses the node. Each Draw marks the parent transform fully dirty, updates the target with that
 * transform and the time taken from the game at construction, then draws the target.
 */
namespace BRITEVEX.AnimationBuilder.Implementation
{
    using Monosyne;
    using Monosyne.Graphics;
    using Monosyne.Models;
    using Monosyne.Scene.V3;

    public class TransformCloneNode : AbstractNode
    {
        private AbstractNode _targetNode;
        private readonly TransformModel _parentTransform;
        private GameTime _time;

        public TransformCloneNode(Game game, TransformModel parentTransform) : base(game)
        {
            _parentTransform = parentTransform;
            _time = game.GameTime;
        }

        public void SetTargetTransformNode(AbstractNode targetNode)
        {
            _targetNode = targetNode;
        }

        /// <summary>
        /// Nothing is drawn until a target is set.
        /// </summary>
        public override void Draw(RenderContext renderContext)
        {
            if (_targetNode != null)
            {
                // Both flags are set before the update so the target takes the parent transform as
                // changed on every draw.
                _parentTransform.Dirty = TransformModel.DirtyFlags.All;
                _parentTransform.WorldDirty = TransformModel.DirtyFlags.All;
                _targetNode.Update(_time, _parentTransform, EmptyModelCollection);
                _targetNode.Draw(renderContext);
            }
        }
    }
}
