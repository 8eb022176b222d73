/*
 * Drives one middle reward icon on a clan challenge progress track by turning the reward model's
 * state at the clan's current progress into view calls. Initialize subscribes to the model's
 * Updated event and runs InitState, which runs again on each update but acts only when the state
 * changes. A change out of Unknown plays the appearing animation first, and Pending hooks the icon
 * click so that one click raises CollectRewardClicked. Delays scaled by the icon's index stagger
 * the animations across icons, and disposing the view drops the model subscription.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Clans.Arena.Challenges.Arena.View;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SkuHandler.API.Factory;
using BRITEVEX.SkuHandler.API.Model;
using XLog;

namespace BRITEVEX.Clans.Arena.Challenges.Arena.Presenter
{
    public class ClanChallengesMidRewardIconPresenter : PresenterBase<IClanChallengesMidRewardIconView>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClanChallengesMidRewardIconPresenter");

        private readonly ISkuIconFactory _skuIconFactory;
        /// <summary>
        /// Scaled by the index, so the icon at index 3 starts its ready animation after 240 ms.
        /// </summary>
        private const int ReadyAnimationAsyncDeltaMs = 80;
        /// <summary>
        /// Scaled the same way: the icon at index 3 starts hiding after 120 ms.
        /// </summary>
        private const int HideAnimationAsyncDeltaMs = 40;
        
        /// <summary>
        /// Starting from Empty lets the first Initialize unsubscribe without a null check.
        /// </summary>
        private ChallengeRewardModel _rewardModel = ChallengeRewardModel.Empty;
        private int _currentClanProgress;
        private int _midRewardIndex;
        private ChallengeRewardState _currentState;
        public event Action<ChallengeRewardModel> CollectRewardClicked = a => { };
        
        public ClanChallengesMidRewardIconPresenter(PresenterParameters parameters, ISkuIconFactory skuIconFactory) : base(parameters)
        {
            _skuIconFactory = skuIconFactory;
        }

        public AbstractNode GetScene
        {
            get { return View.GetScene; }
        }
        
        public void Initialize(ChallengeRewardModel rewardModel, int currentClanProgress, int midRewardIndex)
        {
            // Leaves the previous model before swapping, so an old model cannot keep driving this
            // icon after re-initialization.
            _rewardModel.Updated	-= OnModelUpdated;
            _rewardModel = rewardModel;
            _currentClanProgress = currentClanProgress;
            _midRewardIndex = midRewardIndex;
            _rewardModel.Updated	+= OnModelUpdated;

            InitState();
        }

        public async Task InitMiddleRewardIcon(ChallengeRewardModel rewardModel)
        {
            if (rewardModel.HasCustomIcon)
            {
                View.SetImageUrl(rewardModel.CustomIconUrl);
            }
            else
            {
                SkuModel skuModel = rewardModel.GetSkuModelForIcon();
                if (skuModel == null)
                {
                    Log.Warn("Not found sku model for a middle reward.");
                    return;
                }
                var skuIcons = await _skuIconFactory.CreateManyAsync(new[] { skuModel }, "ClanChallengesDynamicSkus");
                // The view may be disposed during the await, so the new icons are disposed instead
                // of being attached.
                if (View.IsDisposed)
                {
                    skuIcons.DisposeAll();
                    return;
                }
                View.AddSkuIcon(skuIcons.FirstOrDefault());
            }
        }

        public void Hide()
        {
            View.ShowDisappearing(HideAnimationAsyncDeltaMs * _midRewardIndex);
        }

        public void DisposeIfNeeded()
        {
            if (!View.IsDisposed)
            {
                ((IDisposable)View).Dispose();
            }
        }
        
        private async void InitState()
        {
            var newState = _rewardModel.GetState(_currentClanProgress);
            // Repeated Updated events with an unchanged state do nothing, so animations are not
            // replayed.
            if (newState == _currentState)
            {
                return;
            }

            if (newState == ChallengeRewardState.Unknown)
            {
                Log.Error(string.Format("Can not show middle reward on position={0}. State is unknown!", _rewardModel.ProgressPosition));
                View.HideAll();
                // Recording Unknown means the next known state plays the appearing animation
                // again.
                _currentState = newState;
                return;
            }

            // Locked has no switch case, so a locked icon gets only the disabled look and, if
            // needed, the appearing animation.
            if (newState == ChallengeRewardState.Locked)
            {
                View.ShowDisabledState();
            }
            
            if (_currentState == ChallengeRewardState.Unknown)
            {
                await View.ShowAppearing();
                // If the view was disposed during the animation, the method returns without
                // storing the new state.
                if (View.IsDisposed)
                {
                    return;
                }
            }
            
            switch (newState)
            {
                case ChallengeRewardState.Collected:
                    InitCollected();
                    break;
                case ChallengeRewardState.Pending:
                    View.ShowReadyToCollectAnimation(ReadyAnimationAsyncDeltaMs * _midRewardIndex);
                    // Removing before adding keeps a single handler even if Pending is entered
                    // again.
                    View.OnIconClicked	-= OnCollectClicked;
                    View.OnIconClicked	+= OnCollectClicked;
                    break;
                case ChallengeRewardState.NotCollected:
                    View.ShowIdleState();
                    break;
            }
            _currentState   = newState;
        }

        private void InitCollected()
        {
            View.OnIconClicked	-= OnCollectClicked;

            // The static mark and idle look apply when the icon first shows an already collected
            // reward; otherwise the collection is animated.
            if (_currentState == ChallengeRewardState.Unknown)
            {
                View.ShowCollectedStaticMark();
                View.ShowIdleState();
            }
            else
            {
                View.ShowCollectedAppearingMark();
                View.ShowCollectedState();
            }
        }

        private void OnCollectClicked()
        {
            // The handler unhooks itself before raising the event, so a second click cannot
            // request the same reward twice.
            View.OnIconClicked	-= OnCollectClicked;

            CollectRewardClicked(_rewardModel);
        }

        private void OnModelUpdated()
        {
            InitState();
        }
        
        protected override void OnViewDispose()
        {
            // Once the view is gone, model updates must no longer call InitState, which uses the
            // view.
            _rewardModel.Updated	-= OnModelUpdated;
            
            base.OnViewDispose();
        }
    }
}
