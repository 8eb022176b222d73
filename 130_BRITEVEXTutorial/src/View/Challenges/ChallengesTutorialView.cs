/*
 * Overlay view for challenges tutorials that lifts a target node out of its parent into its own
 * container, positioned and scaled to keep the node where it appeared, and puts it back when
 * closed. OnShow or DoOpen records the parent and defers the move to the next frame. ActivateStep
 * adds a tooltip chosen by tutorial type plus a touch catcher over the target, and raises
 * StepCompleted when the tooltip reports completion or the target is tapped. DoClose returns the
 * node, or disposes it if the parent is gone, then raises Closed, which completes the Result task.
 */
using System;
using Core;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Navigation;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Tutorial.Api.Model;
using XLog;

namespace BRITEVEX.Tutorial.View.Challenges
{
    public class ChallengesTutorialView : IContentViewWithResult<Unit, AbstractNode>, ICancellable,
        ITutorialStepActivator 
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ChallengesTutorialView));

        private readonly ContainerNode _node;
        private readonly IUIFactory _uiFactory;
        private readonly string _tutorialType;
        private readonly ContainerNode _container;
        /// <summary>
        /// Drawn above the target (DrawOrder 1) to catch taps on it; ActivateStep sizes it to the
        /// target.
        /// </summary>
        private readonly WidgetNode _cancelTouch;

        /// <summary>
        /// The parent the target had before the move; while it is null, nothing has been moved.
        /// </summary>
        private ContainerNode _originalParent;
        private TutorialStepModel _currentStepModel;
        /// <summary>
        /// Set by DoClose, so a move still queued for the next frame does nothing.
        /// </summary>
        private bool _closed;
        private readonly System.Threading.Tasks.TaskCompletionSource<Unit> _result = new System.Threading.Tasks.TaskCompletionSource<Unit>();

        public event Action Opened = () => { };
        public event Action<OperationResult<Unit>> Closed = _ => { };
        public event Action<TutorialStepModel> StepActionActivated = _ => { };
        public event Action<TutorialStepModel> StepCompleted = _ => { };

        public ChallengesTutorialView(ContainerNode node, IUIFactory uiFactory, string tutorialType)
        {
            _node = node;
            _uiFactory = uiFactory;
            _tutorialType = tutorialType;
            _container = new WidgetNode(_node.Game);
            _cancelTouch = new WidgetNode(_node.Game){DrawOrder = 1};
            _container.AddChild(_cancelTouch);
            // Ties the Result task to Closed; TrySetResult keeps a repeated close from throwing.
            Closed += result => _result.TrySetResult(Unit.Nothing);
        }

        public void Cancel()
        {
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Unhooks the tap handler before disposing the container that holds the catcher and any
        /// tooltips.
        /// </summary>
        public void Dispose()
        {
            _cancelTouch.TouchEvent -= HandleTouch;
            _container.Dispose();
        }

        public AbstractNode Content => _container; 

        AbstractNode IContentViewWithResult<Unit, AbstractNode>.View => Content;

        System.Threading.Tasks.Task<Unit> IContentViewWithResult<Unit, AbstractNode>.Result => _result.Task;

        void IContentViewWithResult<Unit, AbstractNode>.OnShow() => DoOpen();

        public void DoOpen()
        {
            Log.Info($"TutorialType {_tutorialType} Popup Opened");
            _originalParent = _node.Parent as ContainerNode;
            // Without a ContainerNode parent there is nothing to move the node back into, so the
            // view closes at once; DoClose returns early here without raising Closed.
            if (_originalParent == null)
            {
                Log.Info($"TutorialType {_tutorialType} Content Has no parent closing popup");
                DoClose(Unit.Nothing);
                return;
            }
            // Deferred to the next frame; the _closed check in MoveTutorialTarget covers a close
            // that happens in between.
            _node.Game.ExecuteOnNextFrame(MoveTutorialTarget);
        }

        private void MoveTutorialTarget()
        {
            if (_closed)
            {
                return;
            }
            // The gap between the target's world and local positions is converted into the space
            // of the container's parent, so the target keeps its local position and lands where it
            // was; _container must have a parent by the time this runs.
            var positionDelta = _originalParent.CalculateLocalToWorld(_node.TransformModel.Position)-
                                _node.TransformModel.Position;
            _container.TransformModel.Position = _container.Parent.CalculateWorldToLocal(positionDelta);
            var scale = new Vector2D();
            var worldTransform = _originalParent.TransformModel.WorldTransform;
            // Copies the old parent's world scale so the target keeps its drawn size.
            Matrix2D.ExtractScale(ref worldTransform.Transform, ref scale);
            _container.TransformModel.Scale = scale;
            _originalParent.RemoveChild(_node);
            _container.AddChild(_node);
            Opened();
        }

        public void DoClose(Unit result)
        {
            _closed = true;
            // Nothing is restored when no move has happened, either because there was no parent or
            // because the deferred move has not run yet; _closed is still set, so a pending move
            // is cancelled, but Closed is not raised.
            if (_originalParent == null || _node.Parent == _originalParent)
            {
                Log.Warn($"TutorialType {_tutorialType} Content Has no parent closing popup");
                return;
            }
            _container.RemoveChild(_node);
            // If the old parent was disposed meanwhile, the target has nowhere to go back to, so
            // it is disposed.
            if (_originalParent.IsDisposed)
            {
                _node.Dispose();
            }
            else
            {
                _originalParent.AddChild(_node);
            }
            Closed(new OperationResult<Unit>(result));
        }

        public void ActivateStep(TutorialStepModel stepData)
        {
            Log.Info($"TutorialType {_tutorialType} activating tutorial step");
            _currentStepModel = stepData;
            // Each call adds a new tooltip and, for known types, another tap handler; the stored
            // step is replaced, so StepCompleted reports the latest step.
            var tooltip = _uiFactory.CreateAndInitialize<ChallengesTutorialTooltips>();
            // Offsets the tooltip by the target's local position inside the container.
            tooltip.TransformModel.Position += _node.TransformModel.Position;
            tooltip.StepCompleted += () => StepCompleted(_currentStepModel);
            _container.AddChild(tooltip);
            switch (_tutorialType)
            {
                case "ChallengesIntroMachine":
                case "ChallengesIntroLobby":
                    tooltip.TutorialTooltips_ShowNewTooltip();
                    break;
                case "ChallengesStepCompleted":
                    tooltip.TutorialTooltips_ShowComplitedTooltip();
                    break;
                case "ChallengesAllStepsCompleted":
                    tooltip.TutorialTooltips_ShowAllComplitedTooltip();
                    break;
                // Unknown types show no tooltip and complete the step at once, skipping the touch
                // catcher and StepActionActivated.
                default:
                    StepCompleted(stepData);
                    return;
            }
            // The catcher's area and position mirror the target's bounds inside the container.
            _cancelTouch.TouchableArea = _node.BoundingRect;
            _cancelTouch.TransformModel.Position = _node.TransformModel.Position;
            _cancelTouch.TouchEvent += HandleTouch;
            StepActionActivated(stepData);
        }

        private void HandleTouch(WidgetNode node, Event e)
        {
            // Only taps complete the step; other touch events are ignored.
            if (e is TapEvent)
            {
                StepCompleted(_currentStepModel);
            }
        }

        /// <summary>
        /// Acts like Cancel: closes with an empty result.
        /// </summary>
        public void Remove()
        {
            Log.Info($"TutorialType {_tutorialType} was removed");
            DoClose(Unit.Nothing);
        }
    }
}
