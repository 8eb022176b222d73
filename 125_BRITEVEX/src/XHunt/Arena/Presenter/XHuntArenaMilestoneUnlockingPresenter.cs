/*
 * Plays the milestone unlock sequence whenever the event bus delivers "PassPurchased" under
 * "BRITEVEX.XHunt". The sequence resets the milestones scroll, locks the arena view and waits
 * briefly. It then scrolls to each target milestone in ascending order and plays the paid item's
 * purchase animation before unlocking. Rewards are actualized through the interactor only after
 * the animation chain. A failure in either step opens an ErrorPresenter in a child view context
 * and then completes this presenter. The delays and per-milestone awaits are followed by Completed
 * checks, so a finished presenter stops driving the view.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.V3.Ext.Utils;
using SF.Common;
using SF.Common.Time;
using SF.Common.UI;
using BRITEVEX.XHunt.Arena.Interactor;
using BRITEVEX.XHunt.Arena.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;

namespace BRITEVEX.XHunt.Arena.Presenter
{
    internal class XHuntArenaMilestoneUnlockingPresenter : PresenterBase
    {
        private readonly IXHuntMilestoneUnlockingInteractor _interactor;
        private readonly IXHuntArenaMilestonesView _milestonesView;
        private readonly IXHuntArenaView _arenaView;
        private readonly IEventBusService _busService;
        private readonly IDelayWrapper _delayWrapper;
        private readonly IViewContext _viewContext;

        /// <summary>
        /// Created in OnInitialize and released in OnDispose.
        /// </summary>
        private IDisposable _purchasedSub;
        /// <summary>
        /// The same duration drives both the scroll animation and the delay after it, so the
        /// purchase animation starts once the scroll has had its full time.
        /// </summary>
        private const int MilestoneAnimationDuration = 300;
        private const int InitialScrollDelay = 500;

        public XHuntArenaMilestoneUnlockingPresenter(IXHuntMilestoneUnlockingInteractor interactor, IXHuntArenaView arenaView, IEventBusService busService, IDelayWrapper delayWrapper, IViewContext viewContext)
        {
            _interactor = interactor;

            _milestonesView = arenaView.Milestones;
            _arenaView = arenaView;
            _busService = busService;
            _delayWrapper = delayWrapper;
            _viewContext = viewContext;
        }

        protected override Task OnInitialize()
        {
            _purchasedSub = _busService.SubscribeSimple("BRITEVEX.XHunt", "PassPurchased", OnPurchased);
            return CompletedTask;
        }

        protected override void OnDispose()
        {
            _purchasedSub.DisposeIfNotNull();
        }

        /// <summary>
        /// async void because the bus callback returns nothing; the awaited chain carries its own
        /// Catch handler.
        /// </summary>
        private async void OnPurchased()
        {
            await CheckAnimation();
        }

        private Task CheckAnimation()
        {
            // Then makes ActualizeRewardsState wait for ShowAnimation, so reward state is
            // refreshed only after the visual unlock.
            return Observable.FromAsync(ShowAnimation)
                .Then(ActualizeRewardsState, DisposeToken)
                .Catch(OnException, DisposeToken);
        }

        private async Task<Unit> ActualizeRewardsState()
        {
            await _interactor.ActualizeRewards(DisposeToken);
            return Unit.Nothing;
        }

        private async Task<Unit> ShowAnimation()
        {
            // With inverted scroll the start position is ContentOffset instead of zero, the same
            // value AnimateMilestone uses as the previous position for the first milestone.
            if (_milestonesView.IsInvertScroll)
            {
                _arenaView.Milestones.MoveTo(_milestonesView.ContentOffset);
            }
            else
            {
                _arenaView.Milestones.MoveTo(Vector2D.Zero);
            }

            // The view stays locked while the scroll and purchase animations run; the unlock
            // follows the last milestone.
            _arenaView.SetLocked(true);

            await _delayWrapper.Delay(InitialScrollDelay);

            if (Completed)
                return Unit.Nothing;

            //Получаем данные о том, есть ли прицы для разблокировки и получаем получаем ВЬЮхи этих айтемов
            var targetMilestones = _interactor.GetTargetMilestones().OrderBy(p => p).ToList();
            // Both lists are sorted ascending by the same key, so index i in the positions list
            // belongs to targetMilestones[i].
            var targetMilestonesPositions = targetMilestones.OrderBy(p => p).Select(p => _milestonesView.GetMilestoneViewProvider(p).Node.TransformModel.WorldTransform.Position + _milestonesView.ContentOffset).ToList();

            // Passing i - 1 makes the first milestone scroll from the content start (index -1) and
            // every later one from the milestone before it.
            for (var i = 0; i < targetMilestonesPositions.Count; i++)
            {
                // First throws if a milestone has no paid item view, and that exception ends the
                // chain in its Catch handler.
                var item = _milestonesView.GetMilestoneViewProvider(targetMilestones[i])
                    .MilestoneItemViews.First(p => p.IsPaid);

                //Автоскролл.
                await AnimateMilestone(i, i - 1, item, targetMilestonesPositions, !_milestonesView.IsHorizontal);

                if (Completed)
                    return Unit.Nothing;
            }

            //Разлочка вью
            _arenaView.SetLocked(false);

            return Unit.Nothing;
        }

        private async Task AnimateMilestone(int currentMilestoneNumber, int previousMilestoneNumber, IXHuntMilestoneItemView itemView, List<Vector2D> positions, bool isVertical)
        {
            var contentOffsetCorrection = _milestonesView.IsInvertScroll ? _milestonesView.ContentOffset : Vector2D.Zero;

            var prevPos = previousMilestoneNumber == -1 ? contentOffsetCorrection : positions[previousMilestoneNumber];
            var currentPos = positions[currentMilestoneNumber];

            // The scroll ends at the milestone position minus 60% of the viewport. For example, a
            // milestone at X 1500 in a 1000-wide viewport ends the scroll at 900. The start is
            // clamped at 0, the end is not.
            var focusCorrectionVec = new Vector2D(_milestonesView.ViewportSize.Width * 0.6f,
                _milestonesView.ViewportSize.Height * 0.6f
            );

            if (!isVertical)
            {
                // The animator is not awaited; the Delay below is what waits for it.
                new ProgressAnimator(_arenaView.FramePulse, currentPos.X, p => { _milestonesView.MoveTo(new Vector2D((float)p, 0)); })
                    .Animate(Math.Max(prevPos.X - focusCorrectionVec.X, 0), currentPos.X - focusCorrectionVec.X, MilestoneAnimationDuration);
            }
            else
            {
                new ProgressAnimator(_arenaView.FramePulse, currentPos.Y, p => { _milestonesView.MoveTo(new Vector2D(0, (float)p)); })
                    .Animate(Math.Max(prevPos.Y - focusCorrectionVec.Y, 0), currentPos.Y - focusCorrectionVec.Y, MilestoneAnimationDuration);
            }

            await _delayWrapper.Delay(MilestoneAnimationDuration);

            if (Completed)
                return;

            await itemView.ShowPurchaseAnimation();
        }

        private Task<Unit> OnException(Exception ex)
        {
            // The error presenter gets a fresh child view context, and this presenter completes
            // once the error presenter is done.
            return AddChild<ErrorPresenter, Exception, IViewContext>(ex, _viewContext.CreateChild()).Observe().Then(Complete, DisposeToken);
        }
    }
}
