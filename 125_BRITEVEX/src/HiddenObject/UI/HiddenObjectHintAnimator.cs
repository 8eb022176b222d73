/*
 * Slides a node in a straight line between two world positions, driven by the frame pulse. Play
 * resets progress and subscribes Animate. Each tick adds 0.002 times the tick's time difference,
 * so progress reaches 1 once the differences total 500, for example 50 ticks of 10. Each position
 * is converted into the root node's local space before it is assigned.
 */
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.HiddenObject.UI
{
    public class HiddenObjectHintAnimator
    {
        private const float HintAnimationTime = 500;
        private const float AnimationTimeNormalized = 0.002f;
        private readonly IFramePulse _framePulse;
        private readonly AbstractNode _animationNode;
        private readonly AbstractNode _rootNode;
        public event System.Action OnFinish = () => { };

        public HiddenObjectHintAnimator(IFramePulse framePulse, AbstractNode animationNode, AbstractNode rootNode)
        {
            _framePulse = framePulse;
            _animationNode = animationNode;
            _rootNode = rootNode;
        }

        private Vector2D _from;
        private Vector2D _to;
        private float _modifer;

        public void Play(Vector2D from, Vector2D to)
        {
            _modifer = 0;
            _from = from;
            _to = to;
            _framePulse.FramePulsate += Animate;
        }

        private void Animate(float timeDiff)
        {
            _modifer += AnimationTimeNormalized * timeDiff;

            if (_modifer >= 1)
            {
                // Handlers are taken and OnFinish is cleared before they run, so each finish fires
                // them once and a handler may subscribe again for the next Play.
                var onFinish = OnFinish;
                OnFinish = () => { };
                _framePulse.FramePulsate -= Animate;
                // Clamping to 1 puts the node exactly on the target even when the last tick
                // overshoots.
                _modifer = 1;
                _animationNode.TransformModel.Position = _rootNode.CalculateWorldToLocal(_from + (_to - _from) * _modifer);
                onFinish();
                return;
            }
            _animationNode.TransformModel.Position = _rootNode.CalculateWorldToLocal(_from + (_to - _from) * _modifer);
        }
    }
}
