/*
 * Fills the rewards scroll with the stored rewards and animates it when it opens. InitializeView
 * builds the table only when the list has items and passes that result to AnimateOpening.
 * AnimateOpening either scrolls content wider than the viewport after a delay, or centres narrower
 * content and turns scrolling off. Any exception simply completes the presenter. _tableNode is set
 * only by InitializeView, so AnimateOpening depends on its true result before touching the table.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.MVC;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common;
using SF.Common.Time;
using SF.Common.UI.ModelView;
using SF.Map;
using BRITEVEX.CommonViews.Scroll;
using BRITEVEX.Viper;
using BRITEVEX.XHunt.Payments.Interactor;
using BRITEVEX.XHunt.Payments.View;
using BRITEVEX.XHunt.Payments.View.Scroll;

namespace BRITEVEX.XHunt.Payments.Presenter
{
    public class XHuntPaymentRewardsPresenter : PresenterBase
    {
        private readonly IXHuntPaymentRewardsListView _view;
        private readonly IXHuntPaymentRewardsInteractor _rewardsInteractor;
        private readonly IXHuntPaymentRewardsScrollBuilder _scrollBuilder;
        private readonly IDelayWrapper _delayWrapper;
        
        /// <summary>
        /// Null until InitializeView builds a table for a non-empty list.
        /// </summary>
        private TableNode _tableNode;

        public XHuntPaymentRewardsPresenter(IXHuntPaymentRewardsListView view, 
            IXHuntPaymentRewardsInteractor rewardsInteractor, 
            IXHuntPaymentRewardsScrollBuilder scrollBuilder,
            IDelayWrapper delayWrapper)
        {
            _view = view;
            _rewardsInteractor = rewardsInteractor;
            _scrollBuilder = scrollBuilder;
            _delayWrapper = delayWrapper;
        }
        
        protected override Task OnInitialize()
        {
            Observable
                .FromAsync(InitializeView)
                .Then(AnimateOpening, DisposeToken)
                .Catch(OnException, DisposeToken);
            
            return CompletedTask;
        }

        private Task<Unit> OnException(Exception e)
        {
            // Errors are not shown to the user; the presenter just completes.
            Complete();
            return CompletedTask;
        }

        private Task<bool> InitializeView()
        {
            // The rewards are cast to object because the table's data model is an untyped list. A
            // null list from storage makes Cast throw here.
            var list = _rewardsInteractor.LoadRewards(DisposeToken).Cast<object>().ToList();
            if (list.Any())
            {
                var wrappedList = new WrappedListModel<object>(list, list.Count);
                // The binding gets a default token, so it is not tied to this presenter's
                // cancellation.
                var binding = _scrollBuilder.CreateBinding(5, default(CancellationToken));
                _tableNode = _scrollBuilder.Build(_view.RewardsPlaceholder, binding, list.Count);
                _tableNode.DataModel = wrappedList;

                return Task.FromResult(true);                
            }

            return Task.FromResult(false);
        }
        
        private async Task<Unit> AnimateOpening(bool loaded)
        {
            if (!loaded)
                return Unit.Nothing;           

            // Only content wider than the viewport is animated; equal widths take the centring
            // branch with a zero offset.
            if (_tableNode.ContentSize.Width > _tableNode.ViewportSize.Width)
            {
                await _delayWrapper.Delay(1000, DisposeToken);
                // If the presenter completed during the delay, the animation never starts.
                if (Completed)
                    return Unit.Nothing;

                // The animation runs from offset 0 to the overflow width while Y keeps the current
                // offset. Example: content 900 wide in a 600 viewport scrolls 300 and ends at the
                // right edge.
                var shift = _tableNode.ContentSize.Width - _tableNode.ViewportSize.Width;
                var animator = new ProgressAnimator(_view.FramePulse, 0.0, value =>
                {
                    _tableNode.ScrollTo(new Vector2D(Convert.ToSingle(value), _tableNode.ContentOffset.Y)); 
                });

                animator.Animate(0.0, shift);
            }
            else
            {
                // For narrower content the X offset is minus half the free space. Example: a 600
                // viewport and 400 content give centeredX 100 and an offset of -100.
                var centeredX = (_tableNode.ViewportSize.Width - _tableNode.ContentSize.Width) / 2f;
                _tableNode.ContentOffset = new Vector2D(-centeredX, 0);
                // Touch and scrolling are turned off because all the content already fits.
                _tableNode.AcceptTouch = false;
                _tableNode.ScrollBehaviour = new NoScrollBehavior();
            }

            return Unit.Nothing;
        }

        protected override void OnDispose()
        {
        }
    }
}
