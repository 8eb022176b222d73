/*
 * Fills a clan challenge banner view from one short challenge model and exposes the banner's
 * content, model, feature id, priority and display time to the banner system. The constructor does
 * all the filling once, in this order: background, state, title, then progress. Later changes to
 * the model reach the view only through Priority, which reads the current State each time it is
 * queried. Texts and the background address come from the model's Assets by fixed keys.
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Ext.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Clans.Arena.Challenges.ClanBanner.View;
using BRITEVEX.Clans.Arena.Challenges.ClanBanner.Model;
using BRITEVEX.ClansChallenges.API.Public.Model;

namespace BRITEVEX.Clans.Arena.Challenges.ClanBanner.Presenter
{
    /// <inheritdoc cref="IClanChallengeBannerPresenter"/>
    public class ClanChallengeBannerPresenter : PresenterBase<IClanChallengeBannerView>, IClanChallengeBannerPresenter
    {
        private readonly IChallengeShortModel _dataModel;

        public ClanChallengeBannerPresenter(PresenterParameters parameters, IChallengeShortModel challengeModel) : base(parameters)
        {
            _dataModel = challengeModel;
            SetBackground();
            InitState();
            SetTitleText();
            UpdateProgressBar();
        }

        #region IClanChallengeBannerPresenter implementation

        public AbstractNode Content => View.Content;

        public InApp.API.Model.IBannerModel DataModel => _dataModel;

        public string FeatureId => ClanChallengeBannerSettings.FeatureId;

        /// <summary>
        /// A challenge that moves out of Active changes this value from 2 to 4 without the
        /// presenter being rebuilt.
        /// </summary>
        public int Priority => ClanChallengeBannerSettings.GetBannerPriority(_dataModel.State);

        public float DisplayingTimeMs => ClanChallengeBannerSettings.BannerDisplayTimeMs;

        #endregion

        private void SetTitleText()
        {
            var titleFirstRowText = _dataModel.Assets.GetText("ChallengeArenaProgressIconLineOne");
            var titleSecondRowText = _dataModel.Assets.GetText("ChallengeArenaProgressIconLineTwo");
            // The two asset lines are joined with a newline, so the title always has two rows, and
            // a missing line leaves only the other one.
            View.SetTitleText(string.Concat(titleFirstRowText, '\n', titleSecondRowText));
        }

        /// <summary>
        /// Any state other than these three leaves the view in whatever state its scene starts in.
        /// </summary>
        private void InitState()
        {
            switch (_dataModel.State)
            {
                case ClanChallengeItemState.Active:
                    View.SetActiveState();
                    break;
                case ClanChallengeItemState.Completed:
                    View.SetCompletedState();
                    break;
                case ClanChallengeItemState.Expired:
                    View.SetExpiredState();
                    break;
            }
        }

        private void UpdateProgressBar()
        {
            // The bar value is set for every state, and only the text below depends on the state.
            View.UpdateProgressBar(_dataModel.ProgressBarValue);
            switch (_dataModel.State)
            {
                case ClanChallengeItemState.Active:
                    // The text reads progress over goal. For example, Progress 1234 and Goal 5000
                    // give the two numbers run through ToCommaSeparatedString with a slash between
                    // them.
                    View.UpdateProgressText(_dataModel.Progress.ToCommaSeparatedString() + "/" +
                                            _dataModel.Goal.ToCommaSeparatedString());
                    break;
                case ClanChallengeItemState.Completed:
                // Completed and Expired leave the text as the scene has it, while unknown states
                // clear it to an empty string.
                case ClanChallengeItemState.Expired:
                    break;
                default:
                    View.UpdateProgressText(string.Empty);
                    break;
            }
        }

        private void SetBackground()
        {
            var challengeBgAssetUrl = _dataModel.Assets.GetText("ChallengeBannerBackground");
            View.SetBackgroundImageUrl(challengeBgAssetUrl);
        }
    }
}
