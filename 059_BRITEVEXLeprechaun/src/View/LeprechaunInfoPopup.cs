/*
 * Shows an informational popup built from a scene resource and closes it with a bool result: the
 * OK button closes with true, while the close button and the back button close with false.
 * InitializeComponents resolves each node by id, after which the constructor wires the two click
 * handlers and Dispose unwires them. SetRewardText picks one of two wordings held under the texts
 * container and copies them into the visible txt1 and txt2 nodes. The remaining public methods
 * post named events to the state machines of the popup or its buttons.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Leprechaun.View
{
    [SceneResource("Leprechaun/LeprechaunPopups/sceneInfoPopup@.object")]
    public class LeprechaunInfoPopup : PopupV3<bool>
    {
        /// <summary>
        /// These public fields are assigned only in InitializeComponents and stay null until it has
        /// run.
        /// </summary>
        public ControlNode _popup;
        public ButtonNode _okBtn;
        public MultilineBitmapTextNode _txt3;
        public MultilineBitmapTextNode _txt2;
        public MultilineBitmapTextNode _txt1;
        public ButtonNode _closeBtn;
        public ContainerNode _texts;
        public BitmapTextNode _bonusTitleTxt;
        /// <summary>
        /// The NoSKUs and WithSKUs nodes serve as text sources: SetRewardText reads their text and
        /// writes it into _txt1 and _txt2 rather than showing them directly.
        /// </summary>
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
        /// The body dereferences _closeBtn and _okBtn without assigning them, so it depends on
        /// InitializeComponents having already filled them by the time the base constructor
        /// returns.
        /// </summary>
        public LeprechaunInfoPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _closeBtn.Clicked += OnClose;
            _okBtn.Clicked += OnOk;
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
        /// true selects the WithSKUs wording and false the NoSKUs wording; each call overwrites
        /// both lines, so calling it again with the other flag switches the text back.
        /// </summary>
        public void SetRewardText(bool hasAdditionalReward)
        {
            if (hasAdditionalReward)
            {
                _txt1.TextRenderer.Text = Txt1WithSKUsText;
                _txt2.TextRenderer.Text = Txt2WithSKUsText;
            }
            else
            {
                _txt1.TextRenderer.Text = Txt1NoSKUsText;
                _txt2.TextRenderer.Text = Txt2NoSKUsText;
            }
        }

        /// <summary>
        /// Back behaves like the close button and yields false.
        /// </summary>
        protected override void OnBackButton()
        {
            DoClose(false);
        }

        private void OnOk()
        {
            DoClose(true);
        }

        private void OnClose()
        {
            DoClose(false);
        }

        /// <summary>
        /// The handlers are removed after base disposal, so the button fields still have to be
        /// non-null at this point.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _closeBtn.Clicked -= OnClose;
            _okBtn.Clicked -= OnOk;
        }

        /// <summary>
        /// Each of these wrappers only posts a fixed event name to one node's state machine; these
        /// strings are this class's only link to those states, so renaming a state means changing
        /// the matching string here.
        /// </summary>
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

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Order matters: _popup must be found first because every other node is searched beneath
        /// it, and _texts must be assigned before the text source nodes under it are looked up; the
        /// base call runs after all lookups.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("Popup");
            _okBtn = _popup.FindById<ButtonNode>("OkBtn");
            _txt3 = _popup.FindById<MultilineBitmapTextNode>("txt3");
            _txt2 = _popup.FindById<MultilineBitmapTextNode>("txt2");
            _txt1 = _popup.FindById<MultilineBitmapTextNode>("txt1");
            _closeBtn = _popup.FindById<ButtonNode>("closeBtn");
            _texts = _popup.FindById<ContainerNode>("texts");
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
