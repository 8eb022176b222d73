/*
 * Fills the prize preview for one milestone model passed in through Params. It sets the big prize
 * image by the milestone's id, then picks the reward text, shows a coin amount only for an
 * unreached final milestone, and lists the card rewards of the milestone's package. It then plays
 * one of three animations. Everything happens synchronously in OnInitialize, and Complete is
 * called right after, so the presenter finishes as soon as the view is filled.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.SlotoCardsV2.StarterKit.Interactor;
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;
using BRITEVEX.SlotoCardsV2.StarterKit.View;
using BRITEVEX.SlotoCardsV2.StarterKit.View.ViewData;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Presenter
{
    internal class StarterKitPrizePreviewPresenter : PresenterBase
    {
        private readonly IStarterKitPrizePreviewView _view;
        private readonly IStarterKitPrizePreviewInteractor _prizePreviewInteractor;
        private readonly StarterKitMilestoneModel _model;
        private readonly bool _isInitialOpening;

        public StarterKitPrizePreviewPresenter(IStarterKitPrizePreviewView view, IStarterKitPrizePreviewInteractor prizePreviewInteractor, Params parameters)
        {
            _view = view;
            _prizePreviewInteractor = prizePreviewInteractor;
            _model = parameters.MilestoneModel;
            _isInitialOpening = parameters.IsInitialOpening;
        }

        #region Overrides of PresenterBase

        protected override Task OnInitialize()
        {
            _view.SetPreviewBoxImage(_prizePreviewInteractor.GetPrizeBigImageUrlById(_model.Id));
            UpdateReward();
            ShowCoinsAmountPrizeState();
            // Rewards are looked up by the package id taken from the model, not by the milestone
            // id.
            SetupRewardsView(_prizePreviewInteractor.GetRewardsByPackageId(_model.GetPackageId()));
            PlayAnimation();
            Complete();
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }

        #endregion

        /// <summary>
        /// A null list leaves the card area as it is. Otherwise each reward becomes one item
        /// holding the image for its card name and its count, in list order.
        /// </summary>
        private void SetupRewardsView(IReadOnlyList<StarterKitCollectiblesRewardModel> rewards)
        {
            if (rewards != null)
            {
                var viewDataList = new List<PrizePreviewItemViewData>();
                foreach (var reward in rewards)
                {
                    var data = new PrizePreviewItemViewData(_prizePreviewInteractor.GetCardImageByType(reward.CardName), reward.Count);
                    viewDataList.Add(data);
                }

                _view.SetCards(viewDataList);
            }
        }

        /// <summary>
        /// The order of the checks sets priority: last achieved wins over final, and final wins
        /// over the next-reward text. For example, a final milestone that is also the last achieved
        /// shows the current-reward text.
        /// </summary>
        private void UpdateReward()
        {
            if (_model.IsLastAchieved)
            {
                _view.ShowCurrentRewardText();
                return;
            }

            if (_model.IsFinal)
            {
                _view.ShowFinalRewardText();
                return;
            }

            // Only reached for a milestone that is neither last achieved nor final, so a point
            // threshold is shown.
            _view.ShowNextRewardText(_model.PointsRequired);
        }

        private void ShowCoinsAmountPrizeState()
        {
            // The coin prize appears only while the final milestone is still unreached, and the
            // amount is prefixed with a plus sign.
            if (_model.IsFinal && !_model.IsAchieved)
            {
                var coinsAmount = _prizePreviewInteractor.GetPrizeCoinsAmount();
                _view.SetCoinsPrizeAmount($"+{coinsAmount.ToCommaSeparatedString()}");
            }
        }

        /// <summary>
        /// The initial-opening flag overrides the model. Otherwise an unreached final milestone
        /// gets the final-box animation, and every other case gets the regular one.
        /// </summary>
        private void PlayAnimation()
        {
            if (_isInitialOpening)
            {
                _view.PlayInitialAnimation();
                return;
            }

            if (_model.IsFinal && !_model.IsAchieved)
            {
                _view.PlayFinalBoxAnimation();
                return;
            }

            _view.PlayRegularAnimation();
        }

        public class Params
        {
            public Params(StarterKitMilestoneModel milestoneModel, bool isInitialOpening)
            {
                MilestoneModel = milestoneModel;
                IsInitialOpening = isInitialOpening;
            }

            public StarterKitMilestoneModel MilestoneModel { get; }

            public bool IsInitialOpening { get; }
        }
    }
}
