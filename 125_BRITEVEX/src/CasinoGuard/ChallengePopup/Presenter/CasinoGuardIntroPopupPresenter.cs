/*
 * Supplies the Intro popup's steps to the shared CasinoGuardChallengePopupPresenter base.
 * Characters start idle, and the fallback dialog line is the view's default one. The view's plain
 * opening, closing-condition and close animation calls are used. Rewards are shown synchronously
 * after the closed safe is opened. The controller picks this presenter for Intro popups, which
 * record no impression and collect no rewards on close.
 */
using System.Threading.Tasks;
using SF.Common.Sound;
using SF.Common.UI.Controls.V3.Factory;
using BRITEVEX.CasinoGuard.ChallengePopup.DynamicAsset.Model;
using BRITEVEX.CasinoGuard.ChallengePopup.Presenter.Interface;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.ChallengePopup.Presenter
{
    public class CasinoGuardIntroPopupPresenter : CasinoGuardChallengePopupPresenter<ICasinoGuardIntroPopup>
    {
        public CasinoGuardIntroPopupPresenter(PresenterParameters parameters,
            CasinoGuardAssetModel assetModel,
            IStreamSoundPlayerProvider soundPlayerProvider,
            IWebImageNodeProvider webImageNodeProvider,
            ICasinoGuardSettings casinoGuardSettings)
            : base(parameters, assetModel, soundPlayerProvider, webImageNodeProvider, casinoGuardSettings)
        {
            View.SetIdleCharacters();
        }

        protected override string FallbackDialogLine => View.FallbackDialogLine;

        protected override void OpeningAnimation()
        {
            View.OpeningAnimation();
        }

        protected override Task ShowRewards()
        {
            // The safe is opened before the rewards are shown. Both calls run synchronously, so
            // the returned task is already complete.
            View.OpenClosedSafe();
            View.ShowRewards();
            return Task.CompletedTask;
        }

        protected override void SetClosingCondition()
        {
            View.SetClosingCondition();
        }

        protected override Task ClosingAnimation()
        {
            return View.CloseAnimation(PopupToken);
        }

        protected override void HideCharacters()
        {
            View.HideCharacters();
        }
    }
}
