/*
 * Moves a selector node between two trophy panels and toggles their selection indications. Move
 * hides the old indication, places the node at the source panel's world position and subscribes
 * Animate to the frame pulse. Each frame advances a 0 to 1 progress and interpolates linearly
 * toward the target. On reaching 1 it unsubscribes, raises OnFinish, hides the selector and shows
 * the target's indication. MoveStatic does the switch at once with no motion. _modifer, the two
 * positions and _selectedItem are shared between Move and Animate.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Trophies.MainPanel.View;

namespace BRITEVEX.Trophies.MainPanel.Utils
{
    public class TrophiesSelectionAnimator : ITrophiesSelectionAnimator
    {
        private const float AnimationTime = 300f;
        /// <summary>
        /// This is the reciprocal of the duration, so progress grows by timeDiff / 300 per frame;
        /// with timeDiff 16 it reaches 1 on the 19th frame.
        /// </summary>
        private const float AnimationTimeNormalized = 1 / AnimationTime;

        private readonly IFramePulse _framePulse;

        private readonly ITrophiesSelectorView _selectorView;
        private readonly AbstractNode _animationNode;

        private Vector2D _startPosition;
        private Vector2D _toPosition;

        /// <summary>
        /// Defaults to an empty handler so raising it needs no null check.
        /// </summary>
        public event Action OnFinish = () => { };

        private float _modifer;

        private TrophiesPanelView _selectedItem;

        public TrophiesSelectionAnimator(Game game, ITrophiesSelectorView selectorView)
        {
            _framePulse = game.FramePulse;

            _selectorView = selectorView;
            _animationNode = _selectorView.SelectorNode;
        }

        public void SelectItem(long trophyIndex)
        {
            _selectedItem = _selectorView.GetSelectedItem(trophyIndex);

            _selectedItem.ShowSelectedIndication(true);
        }

        public void UnselectItem(long trophyIndex)
        {
            _selectedItem = _selectorView.GetSelectedItem(trophyIndex);

            _selectedItem.HideSelectedIndication(true);
        }

        public void MoveStatic(long fromTrophyIndex, long toTrophyIndex)
        {
            _selectorView
                .GetSelectedItem(fromTrophyIndex)
                .HideSelectedIndication(false);
            
            _selectorView
                .GetSelectedItem(toTrophyIndex)
                .ShowSelectedIndication(false);


            OnFinish();
        }

        public virtual void Move(long fromTrophyIndex, long toTrophyIndex)
        {
            // Reset so each Move starts its interpolation from the source panel.
            _modifer = 0;

            var fromItem = _selectorView.GetSelectedItem(fromTrophyIndex);
            fromItem.HideSelectedIndication(false);
            _startPosition = GetPosition(fromItem);
            _animationNode.TransformModel.Position = _startPosition;
            
            _selectedItem = _selectorView.GetSelectedItem(toTrophyIndex);

            _selectorView.ShowSelector();
            _toPosition = GetPosition(_selectedItem);

            _framePulse.FramePulsate += Animate;
        }

        private void Animate(float timeDiff)
        {
            _modifer += AnimationTimeNormalized*timeDiff;

            var complete = false;
            if (_modifer >= 1f)
            {
                complete = true;
                // Clamped so the last frame lands exactly on the target instead of overshooting
                // it.
                _modifer = 1.0f;
            }

            var currentPosition = _startPosition + (_toPosition - _startPosition)*_modifer;

            _animationNode.TransformModel.Position = currentPosition;


            if (complete)
            {
                _framePulse.FramePulsate -= Animate;

                // OnFinish fires before the selector is hidden and the target indication is shown.
                OnFinish();

                _selectorView.HideSelector();
                _selectedItem.ShowSelectedIndication(false);
            }
        }

        private static Vector2D GetPosition(TrophiesPanelView view)
        {
            var transform = view.TransformModel.WorldTransform;
            return transform.Position;
        }
        
        /// <summary>
        /// Lets subclasses that override Move raise OnFinish, since a C# event can only be invoked
        /// inside its declaring class.
        /// </summary>
        protected void RaiseOnFinishEvent()
        {
            OnFinish();
        }
    }
}
