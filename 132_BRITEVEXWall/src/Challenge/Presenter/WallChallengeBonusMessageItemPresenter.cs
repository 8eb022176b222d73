/*
 * Presents a challenge bonus wall item on top of the shared challenge presenter, adding the SKU
 * logo, an amount text and a collected or failed look. SetData runs the base setup first. The
 * base's calls to InitState and SetSubtitle go to the overrides here, and the SKU fields are
 * filled afterwards. A successfully processed bonus shows the collected button with no timer, a
 * failed one shows the oops text, and every other state falls back to the base behavior.
 */
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.TextProvider;
using BRITEVEX.Wall.Challenge.UI;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Challenge;

namespace BRITEVEX.Wall.Challenge.Presenter
{
    public class WallChallengeBonusMessageItemPresenter : WallChallengeMessageItemPresenterBase<
        WallChallengeBonusMessageModel,
        IWallChallengeBonusMessageItem>
    {
        private readonly ISkuTextProvider _skuItemTextProvider;

        public WallChallengeBonusMessageItemPresenter(PresenterParameters parameters, 
            ISkuTextProvider skuItemTextProvider) : base(parameters)
        {
            _skuItemTextProvider = skuItemTextProvider;
        }

        public override void SetData(WallChallengeBonusMessageModel model, int tag)
        {
            base.SetData(model, tag);
            InitSkuItemLogo();
            InitSkuItemAmountText();
        }

        protected override void ButtonHandler()
        {
            base.ButtonHandler();
            // Disables the button after the base has raised ChallengeButtonClicked, so a second
            // tap cannot raise it again until InitState runs again.
            View.EnableButton = false;
        }

        private void InitSkuItemLogo()
        {
            View.SetSkuItemLogo(_model);
        }

        private void InitSkuItemAmountText()
        {
            var skuModel = _model.SkuUnit;
            // Only SKU id "43" gets an amount text; for any other SKU this method sets nothing.
            if (skuModel.SkuId != "43") return;

            var bundleCountText = _skuItemTextProvider.GetText(skuModel);
            View.SetSkuItemAmountText(bundleCountText);
        }

        private void InitCollectedState()
        {
            View.ShowButtonStateCollected();
            View.HideTimer();
        }

        protected override void SetSubtitle()
        {
            switch (_model.State)
            {
                case WallInteractiveItemState.ProcessedSuccessfully:
                    View.SetSubtitleText(View.SubtitleTxtBonusCollectedText);
                    break;

                // The failure text goes through SetFailedText rather than SetSubtitleText, so the
                // view can present it differently.
                case WallInteractiveItemState.ProcessedWithError:
                    View.SetFailedText(View.SubtitleTxtOopsText);
                    break;

                default:
                    base.SetSubtitle();
                    break;
            }
        }

        protected override void InitState()
        {
            // ProcessedSuccessfully never reaches the base switch, so the collected button takes
            // the place of the disabled button look from the base's default branch.
            if (_model.State == WallInteractiveItemState.ProcessedSuccessfully)
            {
                InitCollectedState();
                return;
            }
            
            base.InitState();
        }
    }
}
