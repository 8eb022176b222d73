/*
 * Drives the chest cycle reward popup. Once the popup opens, it counts the user's clan points up
 * through each achieved chest, asks the view to upgrade to the next chest at each threshold, and
 * then shows the ready-to-open state. Control passes back and forth with the view: the presenter
 * starts an animation, and the view's NewChestShown event starts the next count. Opening the chest
 * plays a coin count-up, and closing passes the model out through OnCollectButtonClicked.
 * _currentChestIndex and _currentProcessedPoints carry progress between these steps.
 */
using System;
using System.Linq;
using Monosyne.Ext.Utils;
using BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model;
using SF.Common.UI.Controls.V3.Factory;
using BRITEVEX.Presenters.Presenter;
using XLog;

namespace BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.UI
{
    public class ChestCycleFinishWinPresenter : PresenterBase<IChestCycleFinishWinPopup>,
        IChestCycleFinishPresenter
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ChestCycleFinishWinPresenter));

        private readonly ClanChestsCycleFinishModel _model;
        private readonly Monosyne.Game _game;
        private readonly IAnimatorFactory _animatorFactory;

        private const int ClanPointsRegularDurationMs = 1000;
        private const int ClanPointsAppearanceDurationMs = 2000;
        private const int ClanCoinsAmountAnimationDurationMs = 2500;

        public event Action<ClanChestsCycleFinishModel> OnCollectButtonClicked = delegate { };

        /// <summary>
        /// Index into AchievedChests of the chest being shown; _currentProcessedPoints is where the
        /// next count starts.
        /// </summary>
        private int _currentChestIndex = 0;
        private long _currentProcessedPoints = 0;

        public ChestCycleFinishWinPresenter(PresenterParameters parameters, ClanChestsCycleFinishModel model,
             Monosyne.Game game, IAnimatorFactory animatorFactory) : base(parameters)
        {
            _model = model;
            _game = game;
            _animatorFactory = animatorFactory;
            Subscribe();
        }

        private void ShowAppearChest()
        {
            ShowLastChestName();

            ChestsPreviewModel currentChest = GetCurrentChest();
            
            // With no achieved chests nothing is animated, and the name set above is the empty
            // string.
            if (currentChest == ChestsPreviewModel.Empty) return;
            View.UpdateChestImage(currentChest.ChestImage);

            StartPointsCounting(ClanPointsAppearanceDurationMs);

            if (IsMultiChests)
            {
                View.ShowMultiChestClanPoints();
            }
        }

        private void ShowLastChestName()
        {
            string name = GetLastChestName();
            View.SetChestNameText(name);
        }

        private async void StartPointsCounting(int durationTimeMs)
        {
            if (_model.UserPoints > 0)
            {
                View.SoundStartCountingClanPoints();
            }

            // Example: chests with FromUserPoints 0, 100 and 250 and UserPoints 300 give counts of
            // 0 to 100, 100 to 250 and 250 to 300. After the third count, index 2 is the last
            // index and the chain ends.
            long toPoints = GetNextChestPoints();
            long fromPoints = _currentProcessedPoints;

            using (IAnimator pointsAnimator = _animatorFactory.Create(_game.FramePulse))
            {
                await pointsAnimator.LinearInterpolationAsync(durationTimeMs, fromPoints,
                    toPoints, value =>
                    {
                        View.UpdateUserPoints(value);
                    });
            }

            View.SoundEndCounting();

            // Saved so the next count starts where this one ended rather than at zero.
            _currentProcessedPoints = toPoints;

            CountingFinished();
        }

        private void CountingFinished()
        {
            // When the current chest is the last one the sequence ends. Otherwise the upgrade
            // starts, and the view's NewChestShown event resumes counting in NewChestShowHandler.
            if (_currentChestIndex >= _model.AchievedChests.Length - 1)
            {
                HandleAllChestsUpgradingFinished();
                return;
            }
            
            ShowUpgradeChest();
        }

        private void SoundUpgradingChest()
        {
            // Upgrade sound i plays for the upgrade away from chest i. When there are more
            // upgrades than sounds, the last sound repeats; with no sounds, or a null last entry,
            // only a warning is logged.
            if (_currentChestIndex <= View.SoundUpgradingChest.Length - 1)
            {
                View.SoundUpgradingChest[_currentChestIndex].Invoke();
                return;
            }
                
            if (View.SoundUpgradingChest.LastOrDefault() == null)
            {
                Log.Warn("No sounds for chest updating");
            }
            else
            {
                View.SoundUpgradingChest.Last().Invoke();
                    
            }
        }

        private void ShowUpgradeChest()
        {
            SoundUpgradingChest();
            
            // The index moves on before the view animates, so NewChestShowHandler reads the new
            // chest.
            _currentChestIndex++;
            View.StartChestUpgrading();
        }

        private void NewChestShowHandler()
        {
            ChestsPreviewModel currentChest = GetCurrentChest();
            View.UpdateChestImage(currentChest.ChestImage);
            StartPointsCounting(ClanPointsRegularDurationMs);
        }

        private void HandleAllChestsUpgradingFinished()
        {
            View.ShowChestsNameText();
            View.ShowReadyToOpenState();

            if (IsMultiChests)
            {
                View.HideMultiChestClanPoints();
            }
        }

        private long GetNextChestPoints()
        {
            // The count target is the next chest's starting points, or the user's total when the
            // current chest is the last.
            int newIndex = _currentChestIndex + 1;
            if (newIndex >= _model.AchievedChests.Length)
            {
                return _model.UserPoints;
            }

            return _model.AchievedChests[newIndex].FromUserPoints;
        }

        private void Subscribe()
        {
            View.PopupOpened += ShowAppearChest;
            View.CloseClicked += CollectButtonHandler;
            View.OpenChestClicked += OpenChestHandler;
            View.NewChestShown += NewChestShowHandler;
            View.StartShowItem += ShowSkuItemHandler;
        }
        
        private void UnSubscribe()
        {
            View.PopupOpened -= ShowAppearChest;
            View.CloseClicked -= CollectButtonHandler;
            View.OpenChestClicked -= OpenChestHandler;
            View.NewChestShown -= NewChestShowHandler;
            View.StartShowItem -= ShowSkuItemHandler;
        }

        private void ShowSkuItemHandler()
        {
            if (_model.HasBundles)
            {
                View.ShowSkuItem();
            }
        }

        private void OpenChestHandler()
        {
            //prevent event spamming
            View.OpenChestClicked -= OpenChestHandler;

            View.StartChestOpeningAnim();
            
            if (_model.CoinsAmount.HasValue)
            {
                // The final amount is written first, and the count-up below then rewrites the text
                // starting from zero.
                View.UpdateCoinsRewardText(_model.CoinsAmount.Value);
            }
            if (_model.HasBundles)
            {
                View.ShowCoinsWithBundlesAnim();
            }
            else
            {
                View.ShowCoinsAnim();
            }
            StartCoinsAmountCounting();
        }
        
        private async void StartCoinsAmountCounting()
        {
            using (IAnimator pointsAnimator = _animatorFactory.Create(_game.FramePulse))
            {
                // Without a coins amount, the count runs from 0 to 0 for the full duration.
                var coinsCount = _model.CoinsAmount.HasValue
                    ? (long) _model.CoinsAmount.Value
                    : 0;

                await pointsAnimator.LinearInterpolationAsync(ClanCoinsAmountAnimationDurationMs, 0,
                    coinsCount, value => { View.UpdateCoinsRewardText(value); });
            }
        }

        private void CollectButtonHandler()
        {
            OnCollectButtonClicked(_model);
        }

        private ChestsPreviewModel GetCurrentChest()
        {
            return _currentChestIndex < _model.AchievedChests.Length 
                ? _model.AchievedChests[_currentChestIndex] 
                : ChestsPreviewModel.Empty;
        }

        private string GetLastChestName()
        {
            var chest = _model.AchievedChests.LastOrDefault();
            // An empty chest list gives an empty name rather than an exception.
            return chest == null ? String.Empty : chest.ChestName;
        }

        private bool IsMultiChests => _model.AchievedChests.Length > 1;

        public void ClosePopup()
        {
            View.ClosePopup();
        }

        /// <summary>
        /// Detaches the handlers attached in Subscribe so view events raised after disposal no
        /// longer reach this presenter.
        /// </summary>
        protected override void OnViewDispose()
        {
            UnSubscribe();
            base.OnViewDispose();
        }
    }
}
