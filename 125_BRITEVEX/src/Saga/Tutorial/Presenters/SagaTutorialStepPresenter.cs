/*
 * Shows one tutorial step. It adds the view's root node to the given container, then builds a fade
 * layer that takes the view's clickable areas, wraps it in one highlight mask per target position,
 * and adds that stack to the container as well. Touch handlers on the fade node, attached at once
 * or after the delay, dispose both node trees and raise Closed. On view dispose the handlers and
 * any pending timer are released.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Graphics.Effects;
using Monosyne.Models;
using Monosyne.Scene.V3;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Tutorial.View;

namespace BRITEVEX.Saga.Tutorial.Presenters
{
    public class SagaTutorialStepPresenter : SagaTutorialStepPresenterBase
    {
        private readonly ContainerNode _tutorialContainer;
        private readonly Game _game;
        private readonly SagaTutorialFadeNode _fadeNode;
        private readonly AbstractNode _tutorialContent;
        private readonly bool _onlyTargetTouch;
        private readonly bool _removeOnTouch;

        /// <summary>
        /// Created only when the delay is significant and null otherwise, which is why
        /// OnViewDispose checks it.
        /// </summary>
        private GameTimer _timer;

        public SagaTutorialStepPresenter(PresenterParameters parameters, SagaTutorialPresenterParams tutorialParams, Game game) : base(parameters)
        {
            _tutorialContainer = tutorialParams.TutorialContainer;
            _game = game;
            _onlyTargetTouch = tutorialParams.OnlyTargetTouch;
            _removeOnTouch = tutorialParams.RemoveOnTouch;

            _tutorialContainer.AddChild(View.RootNode);
            _fadeNode = new SagaTutorialFadeNode(game, 0.6f, View.ClickableAreaNodes);
            var fadeContainer = new RenderStatesNode(_game, 0);
            fadeContainer.AddChild(_fadeNode);
            fadeContainer.RenderStates.Effect = new MultiMask(_game.RenderSupport);
            // This must come after _fadeNode is created, because a zero delay subscribes to its
            // touch events right away.
            SetupRemoveEvents(tutorialParams.TutorialDelay);
            _tutorialContent = AddHighlightsMasks(View.HighlightTargets, fadeContainer);
            // The mask stack is given DrawOrder -1 before it is added beside the view's root node
            // in the same container.
            _tutorialContent.DrawOrder = -1;
            _tutorialContainer.AddChild(_tutorialContent);
        }

        private void SetupRemoveEvents(float delay)
        {
            if (delay.IsInsignificant())
            {
                SetupRemoveEvents();
            }
            else
            {
                _timer = new GameTimer(delay, _game.FramePulse);
                _timer.Elapsed += SetupRemoveEvents;
                _timer.Start();
            }
        }

        /// <summary>
        /// When RemoveOnTouch is false, nothing is attached, so no touch ever closes this
        /// presenter. OnlyTargetTouch only matters when RemoveOnTouch is true, and then it limits
        /// removal to touches on the target.
        /// </summary>
        private void SetupRemoveEvents()
        {
            if (!_removeOnTouch)
            {
                return;
            }
            _fadeNode.TouchedTarget += RemoveTutorial;
            if (!_onlyTargetTouch)
            {
                _fadeNode.TouchedNonTarget += RemoveTutorial;
            }
        }

        /// <summary>
        /// Each position adds a MultiMaskTextureNode that becomes the parent of the previous
        /// result, so two positions give mask2(mask1(maskTarget)). The outermost node is returned.
        /// With no positions, maskTarget itself is returned.
        /// </summary>
        private AbstractNode AddHighlightsMasks(Vector2D[] positions, AbstractNode maskTarget)
        {
            var maskNode = maskTarget;
            foreach (var position in positions)
            {
                var multiMaskNode = new MultiMaskTextureNode(_game, View.GetContentManager);
                var maskTexture = View.HighlightMaskTexture;
                multiMaskNode.MaskModel.MaskTexture = maskTexture;
                if (maskTexture != null)
                {
                    // Sets the origin to the texture's centre so the highlight is centred on the
                    // position. A null texture leaves the default origin.
                    multiMaskNode.MaskModel.Origin = new Vector2D(maskTexture.Width / 2f, maskTexture.Height / 2f);
                }
                multiMaskNode.MaskModel.Position = position;
                multiMaskNode.MultiMaskModel.MaskMode = MaskMode.BackgroundOfForeground;
                multiMaskNode.MaskModel.Enable = true;
                multiMaskNode.AddChild(maskNode);
                maskNode = multiMaskNode;
            }
            return maskNode;
        }

        /// <summary>
        /// Both trees are removed with ComponentRemoveMode.Dispose before Closed is raised through
        /// Close.
        /// </summary>
        private void RemoveTutorial()
        {
            _tutorialContainer.RemoveChild(View.RootNode, ComponentRemoveMode.Dispose);
            _tutorialContainer.RemoveChild(_tutorialContent, ComponentRemoveMode.Dispose);
            Close();
        }

        protected override void OnViewDispose()
        {
            base.OnViewDispose();
            // Removing a handler that was never added does nothing in C#, so these lines are
            // harmless when no touch events were set up.
            _fadeNode.TouchedTarget -= RemoveTutorial;
            _fadeNode.TouchedNonTarget -= RemoveTutorial;
            if (_timer != null)
            {
                _timer.Elapsed -= SetupRemoveEvents;
                _timer.Stop();
            }
        }
    }
}
