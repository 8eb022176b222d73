/*
 * Shared logic for the saga tooltips. SetPositions places the view at a step and works out which
 * corner state to use. Show applies that state and shows the view. It returns a Task that finishes
 * once a touch hook is canceled, and the view is hidden at that point. SetPositions must run
 * before Show, because Show posts the saved state.
 */
using Core.Utils;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Contracts.Common;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.View.Island.Tooltip;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Saga.View.Island.Tooltip
{
    public class SagaTooltipPresenterBase : PresenterBase<ISagaStepTooltipView>
    {
        private const float TooltipAlignmentCoefficient = 1.25f;

        private readonly ITouchHookBuilder _touchHookBuilder;
        private ITouchHook _touchHook;
        private string _state;

        public SagaTooltipPresenterBase([NotNull] PresenterParameters parameters, ITouchHookBuilder touchHookBuilder) : base(parameters)
        {
            _touchHookBuilder = touchHookBuilder;
        }

        protected void SetPositions(Vector2D stepPosition, float offsetX)
        {
            // Example: a view height of 80 gives a threshold of 100, so a step at Y 50 gets
            // "bottom". With offsetX 500, X 100 and a view width of 200, 400 exceeds 250, so the
            // side is "Right" and _state becomes "bottomRight".
            var verticalState = stepPosition.Y < View.Bounds.Height * TooltipAlignmentCoefficient ? View.BottomState : View.TopState;
            var horizontalState = offsetX - stepPosition.X > View.Bounds.Width * TooltipAlignmentCoefficient ? View.RightState : View.LeftState;
            _state = verticalState + horizontalState;
            View.SetPosition(stepPosition.X, stepPosition.Y);
        }

        public Task Show(AbstractNode[] ignoredObjects, AbstractNode[] extraObjects)
        {
            View.ChangeState(_state);
            // A hook left over from an earlier Show is canceled before _touchHook is overwritten
            // with the new one.
            if (_touchHook != null)
            {
                _touchHook.Cancel();
            }
            
            _touchHook = _touchHookBuilder.Build(nameof(SagaStepTooltipPresenter));
            _touchHook.AddIgnoredObjects(ignoredObjects);
            _touchHook.Add(extraObjects);
            View.Show();
            // The second callback unsubscribes from Canceled, disposes the hook and hides the
            // view, so the tooltip closes when the hook is canceled.
            return TaskUtils.FromEvent(
                a => _touchHook.Canceled += a,
                a =>
                {
                    _touchHook.Canceled -= a;
                    _touchHook.Dispose();
                    View.Hide();
                },
                new CancellationToken()
            );
        }
    }
}
