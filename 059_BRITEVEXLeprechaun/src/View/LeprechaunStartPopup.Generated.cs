/*
 * Binds the start popup's scene nodes to typed fields and exposes the authored text of the
 * template nodes as read-only strings. InitializeComponents finds every node by id: the popup
 * control from the scene root, most nodes from inside the popup, and the template texts from the
 * popup's texts container, so that container has to be resolved before them. The string properties
 * pass these templates to the other part of the class, which uses the benefit text and the six
 * plural card-count texts as format strings instead of showing them as they are.
 */
namespace BRITEVEX.Leprechaun.View
{
    using Monosyne.Scene.V3;
    using SF.Common.UI;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.Ext.Utils;

    public partial class LeprechaunStartPopup
    {
        public ControlNode _popup;
        /// <summary>
        /// Container of the template text nodes; in these files it serves only as the search root
        /// for the lookups that follow.
        /// </summary>
        public ContainerNode _texts;
        public ButtonNode _okBtn;
        public MultilineBitmapTextNode _txt3StartPopup;
        /// <summary>
        /// Receives the line built from BenefitBottomTxtText with the package's card count and
        /// rareness filled in.
        /// </summary>
        public BitmapTextNode _benefitBottom;
        /// <summary>
        /// Receives the card-count line built from the plural template the resolver picks.
        /// </summary>
        public BitmapTextNode _benefitTop;
        public MultilineBitmapTextNode _txt2StartPopup;
        /// <summary>
        /// Written by SetPrizeText with the prize amount string.
        /// </summary>
        public BitmapTextNode _coinsReward;
        public BitmapTextNode _theClockTxt;
        public BitmapTextNode _hurryUpTxt;
        /// <summary>
        /// Written by SetTimer; the popup never hides it itself.
        /// </summary>
        public BitmapTextNode _timerTxt;
        public BitmapTextNode _txt1StartPopup;
        public BitmapTextNode _bonusTitleTxt;
        public MultilineBitmapTextNode _txt1NoSKUs;
        public MultilineBitmapTextNode _txt1WithSKUs;
        public MultilineBitmapTextNode _txt2NoSKUs;
        public MultilineBitmapTextNode _txt2WithSKUs;
        public BitmapTextNode _bonusMessageTxt;
        public BitmapTextNode _benefitBottomTxt;
        /// <summary>
        /// The six suffixes are the Unicode CLDR plural categories, and they fill the
        /// cardsPluralTxt_{0} pattern that the other part of this class hands to the plural
        /// resolver.
        /// </summary>
        public BitmapTextNode _cardsPluralTxt_zero;
        public BitmapTextNode _cardsPluralTxt_one;
        public BitmapTextNode _cardsPluralTxt_two;
        public BitmapTextNode _cardsPluralTxt_few;
        public BitmapTextNode _cardsPluralTxt_many;
        public BitmapTextNode _cardsPluralTxt_other;

        protected override void InitializeComponents()
        {
            // The popup control is the only node looked up from the scene root; every other node
            // is searched for beneath it.
            _popup = _sceneObject.FindById<ControlNode>("Popup");
            _texts = _popup.FindById<ContainerNode>("texts");
            _okBtn = _popup.FindById<ButtonNode>("OkBtn");
            _txt3StartPopup = _popup.FindById<MultilineBitmapTextNode>("txt3StartPopup");
            _benefitBottom = _popup.FindById<BitmapTextNode>("BenefitBottom");
            _benefitTop = _popup.FindById<BitmapTextNode>("BenefitTop");
            _txt2StartPopup = _popup.FindById<MultilineBitmapTextNode>("txt2StartPopup");
            _coinsReward = _popup.FindById<BitmapTextNode>("coinsReward");
            _theClockTxt = _popup.FindById<BitmapTextNode>("theClockTxt");
            _hurryUpTxt = _popup.FindById<BitmapTextNode>("hurryUpTxt");
            _timerTxt = _popup.FindById<BitmapTextNode>("timerTxt");
            _txt1StartPopup = _popup.FindById<BitmapTextNode>("txt1StartPopup");
            // From here on the search root is the texts container, so _texts must already be
            // assigned above.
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

            // Runs only after every field is set; the constructor in the other part of this class
            // subscribes to _okBtn.Clicked and relies on these fields being filled by then.
            base.InitializeComponents();
        }

        public string BonusTitleTxtText
        {
            get
            {
                // Each property calls GetVisualText on its node at every read, so nothing is
                // cached in this class.
                return _bonusTitleTxt.GetVisualText();
            }
        }

        public string Txt1NoSKUsText
        {
            get
            {
                return _txt1NoSKUs.GetVisualText();
            }
        }

        public string Txt1WithSKUsText
        {
            get
            {
                return _txt1WithSKUs.GetVisualText();
            }
        }

        public string Txt2NoSKUsText
        {
            get
            {
                return _txt2NoSKUs.GetVisualText();
            }
        }

        public string Txt2WithSKUsText
        {
            get
            {
                return _txt2WithSKUs.GetVisualText();
            }
        }

        public string BonusMessageTxtText
        {
            get
            {
                return _bonusMessageTxt.GetVisualText();
            }
        }

        public string BenefitBottomTxtText
        {
            get
            {
                // Used as a composite format string, with the card count filling {0} and the
                // rareness filling {1}.
                return _benefitBottomTxt.GetVisualText();
            }
        }

        public string CardsPluralTxtZeroText
        {
            get
            {
                // The six plural getters pair one to one with the node fields of the same suffix.
                return _cardsPluralTxt_zero.GetVisualText();
            }
        }

        public string CardsPluralTxtOneText
        {
            get
            {
                return _cardsPluralTxt_one.GetVisualText();
            }
        }

        public string CardsPluralTxtTwoText
        {
            get
            {
                return _cardsPluralTxt_two.GetVisualText();
            }
        }

        public string CardsPluralTxtFewText
        {
            get
            {
                return _cardsPluralTxt_few.GetVisualText();
            }
        }

        public string CardsPluralTxtManyText
        {
            get
            {
                return _cardsPluralTxt_many.GetVisualText();
            }
        }

        public string CardsPluralTxtOtherText
        {
            get
            {
                return _cardsPluralTxt_other.GetVisualText();
            }
        }
    }
}
