/*
 * Gives the presenter and the collect router one shared handle on the popup's collect view. A
 * caller attaches a view first, then reads CoinsTarget from it or awaits TransitionSetCompleted,
 * which starts the view's set transition and resolves after a fixed wait. The view reference is
 * the only state, so both members fail before AttachToView and after DetachFromView.
 */
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Time;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Common.Component.Collect.View;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Common.Component.Collect
{
    internal class ShinySetCompletedCollect : IShinySetCompletedCollect
    {
        private const int TranstionSetCompletedDuration = 1000; /* ms */

        private readonly IDelayWrapper _delayWrapper;

        private IShinySetCompletedCollectView _collectView;

        public ShinySetCompletedCollect(IDelayWrapper delayWrapper)
        {
            _delayWrapper = delayWrapper;
        }

        public ContainerNode CoinsTarget => _collectView.CoinsTarget;

        public void AttachToView(IShinySetCompletedCollectView collectView)
        {
            _collectView = collectView;
        }

        public void DetachFromView()
        {
            _collectView = null;
        }

        public async Task<Unit> TransitionSetCompleted()
        {
            _collectView.TransitionSetCompleted();
            // The task resolves after this fixed 1000 ms delay, not when the view's animation
            // reports an end.
            await _delayWrapper.Delay(TranstionSetCompletedDuration);
            return Unit.Nothing;
        }
    }
}
