/*
 * Copies a Level Rush model onto an info popup through a fixed sequence of setter calls, and may
 * attach an auto-close presenter. SetPopupInfo applies the model's popup state first and the
 * tutorial state second, so an available tutorial sets the state again after the model's. Progress
 * is folded into a single bar value spanning the start-to-finish level range. SetProgress is
 * virtual, so subclasses can change that mapping.
 */
using BRITEVEX.LevelRush.API.Model;
using BRITEVEX.LevelRush.Presenter;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Utils;

namespace BRITEVEX.LevelRush.View.Customizer
{
    public class LevelRushPopupCustomizer
    {
        private readonly IPresenterFactory _presenterFactory;

        public LevelRushPopupCustomizer(IPresenterFactory presenterFactory)
        {
            _presenterFactory = presenterFactory;
        }

        public void SetPopupInfo(LevelRushPopup popup, LevelRushModel model, bool isTutorialAvailable)
        {
            popup.SetState(model.LevelRushInfoPopupState);
            // Must follow the model state call; swapping the two would let the model's state be
            // set last.
            SetTutorial(popup, isTutorialAvailable);
            SetPages(popup, model.ShouldShowTwoInfoPages);
            SetPopupTexts(popup, model.ViewLevels.FinishLevel);
            SetTimer(popup, model.ExpirationSec);
            SetProgress(popup, model.Progress, model.ViewLevels);
            SetAutoClose(popup, model.AutoCloseTimeOut);
        }

        private static void SetTutorial(LevelRushPopup popup, bool isTutorialAvailable)
        {
            if(isTutorialAvailable)
                popup.SetState(LevelRushInfoPopupState.Tutorial);
        }

        private static void SetPages(LevelRushPopup popup, bool shouldShowTwoPages)
        {
            if(shouldShowTwoPages)
                popup.SetTwoPages();
        }

        private static void SetPopupTexts(LevelRushPopup popup, int level)
        {
            popup.SetTexts(level);
        }

        private static void SetTimer(LevelRushPopup popup, double expirationSec)
        {
            popup.SetTimer(expirationSec);
        }

        protected virtual void SetProgress(LevelRushPopup popup, LevelRushProgressModel progress, LevelRushLevelsModel levels)
        {
            // Each level between start and finish gets an equal share of the bar. For example,
            // with start 10, finish 15, current 12 and progress 0.5, the step is 0.2 and the
            // completed levels give 0.4. The partial level adds 0.5 * 0.2 = 0.1, so the bar is set
            // to 0.5.
            var levelStep = 1f / (levels.FinishLevel - levels.StartLevel);
            var levelProgress = levelStep * (levels.CurrentLevel - levels.StartLevel);
            // The in-level progress is clamped to one step, so values outside 0..1 never push the
            // bar into the next level's share.
            var currentProgress = MathHelper.Clamp(progress.Progress * levelStep, 0, levelStep);
            popup.SetProgress(levelProgress + currentProgress);
        }

        private void SetAutoClose(ILevelRushAutoClosable popup, int modelAutoCloseTimeOutSeconds)
        {
            // A timeout of zero or less attaches no presenter. Otherwise the presenter receives
            // the popup as ILevelRushAutoClosable and the timeout seconds as its parameter.
            if (modelAutoCloseTimeOutSeconds > 0)
                _presenterFactory.CreateWithParam<LevelRushAutoClosePresenter, ILevelRushAutoClosable,
                    LevelRushAutoCloseParams>(popup,
                    new LevelRushAutoCloseParams(modelAutoCloseTimeOutSeconds));
        }
    }
}
