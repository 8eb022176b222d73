/*
 * Supplies the Losing popup's steps to the shared CasinoGuardChallengePopupPresenter base.
 * Characters start sad, and the fallback dialog line is the losing one. Only the opening animation
 * and the closing condition reach the view. Showing rewards and the close animation return
 * completed tasks, and HideCharacters does nothing. The controller picks this presenter for any
 * type other than Intro or End, and adds auto-close.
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
    public class CasinoGuardLosingPopupPresenter : CasinoGuardChallengePopupPresenter<ICasinoGuardLosingPopup>
    {
        public CasinoGuardLosingPopupPresenter(PresenterParameters parameters,
            CasinoGuardAssetModel assetModel,
            IStreamSoundPlayerProvider soundPlayerProvider,
            IWebImageNodeProvider webImageNodeProvider,
            ICasinoGuardSettings casinoGuardSettings)
            : base(parameters, assetModel, soundPlayerProvider, webImageNodeProvider, casinoGuardSettings)
        {
            View.SetSadCharacters();
        }

        protected override string FallbackDialogLine => View.FallbackLosingDialogLine;

        protected override void OpeningAnimation()
        {
            View.OpeningLosingAnimation();
        }

        protected override Task ShowRewards()
        {
            // A losing popup shows no rewards, so this step finishes at once.
            return Task.CompletedTask;
        }

        protected override void SetClosingCondition()
        {
            View.SetLosingClosingCondition();
        }

        protected override Task ClosingAnimation()
        {
            // No close animation plays; closing proceeds immediately.
            return Task.CompletedTask;
        }

        protected override void HideCharacters()
        {
        }
    }
}
