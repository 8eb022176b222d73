/*
 * Supplies the End (complete) popup's steps to the shared CasinoGuardChallengePopupPresenter base.
 * Characters start idle, and the fallback dialog line is the view's complete-popup line. Opening,
 * closing condition and closing animation use the complete variants. Reward display and the close
 * animation are awaitable view calls bound to PopupToken. The controller picks this presenter for
 * End popups, collects rewards before ClosePopup, and tracks an impression when the popup opens.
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
    public class CasinoGuardCompletePopupPresenter : CasinoGuardChallengePopupPresenter<ICasinoGuardCompletePopup>
    {
        public CasinoGuardCompletePopupPresenter(PresenterParameters parameters,
            CasinoGuardAssetModel assetModel,
            IStreamSoundPlayerProvider soundPlayerProvider,
            IWebImageNodeProvider webImageNodeProvider,
            ICasinoGuardSettings casinoGuardSettings)
            : base(parameters, assetModel, soundPlayerProvider, webImageNodeProvider, casinoGuardSettings)
        {
            View.SetIdleCharacters();
        }

        protected override string FallbackDialogLine => View.FallbackCompleteDialogLine;

        protected override void OpeningAnimation()
        {
            View.OpeningCompleteAnimation();
        }

        /// <summary>
        /// Unlike the intro version, rewards appear through an awaitable view call that PopupToken
        /// can cancel.
        /// </summary>
        protected override Task ShowRewards()
        {
            return View.ShowCompleteRewards(PopupToken);
        }

        protected override void SetClosingCondition()
        {
            View.SetCompleteClosingCondition();
        }

        protected override Task ClosingAnimation()
        {
            return View.CloseCompleteAnimation(PopupToken);
        }

        protected override void HideCharacters()
        {
            View.HideCharacters();
        }
    }
}
