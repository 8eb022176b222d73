/*
 * Wraps a controller whose result is an operation result of any type and reports a unit result
 * instead. The inner controller is added as a child in the constructor and gets this wrapper's
 * canvas on initialize. On start, the wrapper awaits the inner result and completes once from it.
 * Interrupt only detaches the child.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AutofacExtensions.Controllers;

namespace BRITEVEX.BonusGame.Controller
{
    public class BonusGameControllerUnitResultInterruptableWrap<TInnerControllerResult> : BonusGameControllerUnitResultInterruptableWrap
    {
        private readonly ControllerWithResultBase<Core.OperationResult<TInnerControllerResult>> _innerController;
        private readonly IAnimationPlayer _animationPlayer;

        public BonusGameControllerUnitResultInterruptableWrap(
            ControllerWithResultBase<Core.OperationResult<TInnerControllerResult>> controller,
            IAnimationPlayer animationPlayer)
        {
            _innerController = controller;
            _animationPlayer = animationPlayer;
            AddController(_innerController);
        }

        public override void Interrupt()
        {
            // Interruption removes the inner child from this wrapper; nothing here completes or
            // fails the wrapper's own result.
            RemoveController(_innerController);
        }

        protected override void OnInitialize()
        {
            _innerController.SetCanvas(Canvas);
        }

        protected override async void OnStart()
        {
            var result = new Core.OperationResult<TInnerControllerResult>();
            try
            {
                result = await _innerController.Result;
            }
            catch (System.Exception exception)
            {
                Fail(exception);
            }
            // An inner cancellation becomes a cancelled unit result; any other inner result
            // becomes Unit.Nothing, so the inner value is dropped.
            Complete(result.IsCancelled
                ? new Core.OperationResult<Monosyne.Unit>()
                : new Core.OperationResult<Monosyne.Unit>(Monosyne.Unit.Nothing));
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // The wrapper disposes the animation player it was given when it is disposed itself.
            _animationPlayer.Dispose();
        }
    }
}
