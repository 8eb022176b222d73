/*
 * Shows a reward popup and closes it with the world position of its OK button as the result. The
 * public setters write the coin amount and card package text and post a show state; the chosen
 * layout is remembered in _withBenefit and _isCompleted so CloseWithAnimation can play the
 * matching hide state. Closing runs once, guarded by _isClosing, waits for the hide animation and
 * only then calls DoClose. Card counts are worded through an IPluralTextResolver primed from the
 * cardsPluralTxt_ nodes, and Dispose raises Disposing after base disposal.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Leprechaun.View.Interface;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.Leprechaun.View
{
    [SceneResource("Leprechaun/LeprechaunPopups/sceneFinishPopup@.object")]
    public class LeprechaunRewardPopup : PopupV3<Vector2D>, ILeprechaunPrizeView, IPresenterView
    {
        public ControlNode _popup;
        public ContainerNode _texts;
        public ButtonNode _okBtn;
        public MultilineBitmapTextNode _txt1FinishPopup;
        public BitmapTextNode _txt2FinishPopup;
        public BitmapTextNode _txt3FinishPopup;
        public BitmapTextNode _txt4FinishPopup;
        public BitmapTextNode _txt5FinishPopup;
        public BitmapTextNode _coinsReward;
        public BitmapTextNode _txt6FinishPopup;
        public BitmapTextNode _benefitBottom;
        public BitmapTextNode _benefitTop;
        public BitmapTextNode _bonusTitleTxt;
        public MultilineBitmapTextNode _txt1NoSKUs;
        public MultilineBitmapTextNode _txt1WithSKUs;
        public MultilineBitmapTextNode _txt2NoSKUs;
        public MultilineBitmapTextNode _txt2WithSKUs;
        public BitmapTextNode _bonusMessageTxt;
        public BitmapTextNode _benefitBottomTxt;
        public BitmapTextNode _cardsPluralTxt_zero;
        public BitmapTextNode _cardsPluralTxt_one;
        public BitmapTextNode _cardsPluralTxt_two;
        public BitmapTextNode _cardsPluralTxt_few;
        public BitmapTextNode _cardsPluralTxt_many;
        public BitmapTextNode _cardsPluralTxt_other;
        /// <summary>
        /// Starts with a no-op handler that outside code cannot remove, so Dispose can invoke the
        /// event without a null check.
        /// </summary>
        public event Action Disposing = () => { };
        private readonly IPluralTextResolver _textResolver;
        /// <summary>
        /// Set on the first close so later OK, back or HideTimer calls neither restart the hide
        /// animation nor call DoClose a second time.
        /// </summary>
        private bool _isClosing;
        /// <summary>
        /// When choosing the hide state, _withBenefit is checked before _isCompleted and wins if
        /// both are true.
        /// </summary>
        private bool _withBenefit;
        private bool _isCompleted;

        /// <summary>
        /// The fields must already be filled by InitializeComponents here: the click handler is
        /// hooked on _okBtn, and InitFromArt receives this popup with a name pattern whose {0}
        /// lines up with the zero, one, two, few, many and other suffixes of the cardsPluralTxt_
        /// nodes.
        /// </summary>
        public LeprechaunRewardPopup(ContainerNode node, IHierarchicContentManager contentManager, IPluralTextResolver textResolver) : base(node, contentManager)
        {
            _textResolver = textResolver;
            _okBtn.Clicked += CloseWithAnimation;
            _textResolver.InitFromArt(this, "cardsPluralTxt_{0}");
        }

        public string BonusTitleTxtText => _bonusTitleTxt.GetVisualText();

        public string Txt1NoSKUsText => _txt1NoSKUs.GetVisualText();

        public string Txt1WithSKUsText => _txt1WithSKUs.GetVisualText();

        public string Txt2NoSKUsText => _txt2NoSKUs.GetVisualText();

        public string Txt2WithSKUsText => _txt2WithSKUs.GetVisualText();

        public string BonusMessageTxtText => _bonusMessageTxt.GetVisualText();

        public string BenefitBottomTxtText => _benefitBottomTxt.GetVisualText();

        public string CardsPluralTxtZeroText => _cardsPluralTxt_zero.GetVisualText();

        public string CardsPluralTxtOneText => _cardsPluralTxt_one.GetVisualText();

        public string CardsPluralTxtTwoText => _cardsPluralTxt_two.GetVisualText();

        public string CardsPluralTxtFewText => _cardsPluralTxt_few.GetVisualText();

        public string CardsPluralTxtManyText => _cardsPluralTxt_many.GetVisualText();

        public string CardsPluralTxtOtherText => _cardsPluralTxt_other.GetVisualText();

        /// <summary>
        /// Read at close time, after the hide animation has finished, and passed to DoClose as the
        /// popup result.
        /// </summary>
        private Vector2D CoinsSpawnPosition => _okBtn.TransformModel.WorldTransform.Position;

        /// <summary>
        /// Disposing is raised only after base.Dispose returns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            Disposing();
        }

        protected override void OnBackButton()
        {
            CloseWithAnimation();
        }

        /// <summary>
        /// Being async void, callers do not wait for the close and exceptions do not reach them.
        /// The flag and the removed click handler keep the close single-shot. Hide state: with
        /// benefit gives hideWithBenefit, otherwise a completed coins-only reward gives
        /// hideWithOutBenefit, otherwise plain hide. For example, after only
        /// SetCoinsOnlyReward(true), _withBenefit is false and _isCompleted is true, so
        /// hideWithOutBenefit is awaited.
        /// </summary>
        private async void CloseWithAnimation()
        {
            if (_isClosing)
                return;

            _isClosing = true;
            _okBtn.Clicked -= CloseWithAnimation;
            var visibilityState = _withBenefit ? "hideWithBenefit" : _isCompleted ? "hideWithOutBenefit" : "hide";
            await _popup.PostStateMachineEventAsync(visibilityState);
            DoClose(CoinsSpawnPosition);
        }

        /// <summary>
        /// Posts the plain show state before writing the amount; the string is displayed exactly as
        /// passed, with no formatting here.
        /// </summary>
        public void SetPrizeText(string amount)
        {
            Popup_Show();
            _coinsReward.TextRenderer.Text = amount;
        }

        /// <summary>
        /// The bottom line formats the benefitBottomTxt template with {0} as the package count and
        /// {1} as its rareness. The top line asks the resolver for the plural form that fits
        /// totalCount, then formats that form with the same number, so a totalCount of 5 both
        /// selects the form and fills its placeholder with 5.
        /// </summary>
        public void SetSlotoCardRewardText(PackageInfoDto packageInfoDto)
        {
            _benefitBottom.TextRenderer.Text = string.Format(BenefitBottomTxtText, packageInfoDto.count, packageInfoDto.rareness);
            var format = _textResolver.Resolve(packageInfoDto.totalCount);
            _benefitTop.TextRenderer.Text = string.Format(format, packageInfoDto.totalCount);
        }

        /// <summary>
        /// The flag makes a later close play hideWithBenefit; a subsequent SetCoinsOnlyReward(true)
        /// resets it to false.
        /// </summary>
        public void SetSlotoCardRewardView()
        {
            Popup_ShowWithBenefit();
            _withBenefit = true;
        }

        /// <summary>
        /// false leaves the popup state and both flags untouched; true posts the no-benefit show
        /// state and marks the reward complete so closing uses hideWithOutBenefit.
        /// </summary>
        public void SetCoinsOnlyReward(bool isCompleted)
        {
            if (isCompleted)
            {
                Popup_ShowWithOutBenefit();
                _withBenefit = false;
                _isCompleted = true;
            }
        }

        /// <summary>
        /// Routes through CloseWithAnimation, so it shares the single-close guard with the OK and
        /// back buttons.
        /// </summary>
        public void HideTimer()
        {
            CloseWithAnimation();
        }

        public void ShowTimer()
        {
        }

        public void Popup_ShowWithBenefit()
        {
            _popup.PostStateMachineEvent("showWithBenefit");
        }

        public void Popup_ShowWithOutBenefit()
        {
            _popup.PostStateMachineEvent("showWithOutBenefit");
        }

        public void Popup_HideWithBenefit()
        {
            _popup.PostStateMachineEvent("hideWithBenefit");
        }

        public void Popup_HideWithOutBenefit()
        {
            _popup.PostStateMachineEvent("hideWithOutBenefit");
        }

        public void Popup_Show()
        {
            _popup.PostStateMachineEvent("show");
        }

        public void Popup_Hide()
        {
            _popup.PostStateMachineEvent("hide");
        }

        public void OkBtn_NoSoundHover()
        {
            _okBtn.PostStateMachineEvent("noSoundHover");
        }

        public void OkBtn_YesSoundHover()
        {
            _okBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void OkBtn_Up()
        {
            _okBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// _popup is found first and _texts before its children, since each lookup searches under a
        /// node assigned earlier in this method; the base call comes last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("Popup");
            _texts = _popup.FindById<ContainerNode>("texts");
            _okBtn = _popup.FindById<ButtonNode>("OkBtn");
            _txt1FinishPopup = _popup.FindById<MultilineBitmapTextNode>("txt1FinishPopup");
            _txt2FinishPopup = _popup.FindById<BitmapTextNode>("txt2FinishPopup");
            _txt3FinishPopup = _popup.FindById<BitmapTextNode>("txt3FinishPopup");
            _txt4FinishPopup = _popup.FindById<BitmapTextNode>("txt4FinishPopup");
            _txt5FinishPopup = _popup.FindById<BitmapTextNode>("txt5FinishPopup");
            _coinsReward = _popup.FindById<BitmapTextNode>("coinsReward");
            _txt6FinishPopup = _popup.FindById<BitmapTextNode>("txt6FinishPopup");
            _benefitBottom = _popup.FindById<BitmapTextNode>("BenefitBottom");
            _benefitTop = _popup.FindById<BitmapTextNode>("BenefitTop");
            _bonusTitleTxt = _texts.FindById<BitmapTextNode>("bonusTitleTxt");
            _txt1NoSKUs = _texts.FindById<MultilineBitmapTextNode>("txt1NoSKUs");
            _txt1WithSKUs = _texts.FindById<MultilineBitmapTextNode>("txt1WithSKUs");
            _txt2NoSKUs = _texts.FindById<MultilineBitmapTextNode>("txt2NoSKUs");
            _txt2WithSKUs = _texts.FindById<MultilineBitmapTextNode>("txt2WithSKUs");
            _bonusMessageTxt = _texts.FindById<BitmapTextNode>("bonusMessageTxt");
            _benefitBottomTxt = _texts.FindById<BitmapTextNode>("benefitBottomTxt");
            _cardsPluralTxt_zero = _texts.FindById<BitmapTextNode>("cardsPluralTxt_zero");
            _cardsPluralTxt_one = _texts.FindById<BitmapTextNode>("cardsPluralTxt_one");
            _cardsPluralTxt_two = _texts.FindById<BitmapTextNode>("cardsPluralTxt_two");
            _cardsPluralTxt_few = _texts.FindById<BitmapTextNode>("cardsPluralTxt_few");
            _cardsPluralTxt_many = _texts.FindById<BitmapTextNode>("cardsPluralTxt_many");
            _cardsPluralTxt_other = _texts.FindById<BitmapTextNode>("cardsPluralTxt_other");
            base.InitializeComponents();
        }
    }
}
