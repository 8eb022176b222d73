/*
 * Drives the confirmation popup of the restore-balance flow: it binds scene nodes by id, fills the
 * time-since text, the old balance and the priced restore-button label from the model and payment
 * option, and closes with Yes when the restore button is clicked or No when the close button is.
 * The node fields must be filled by InitializeComponents before the constructor body subscribes to
 * the buttons and before SetData runs. Localized templates sit as text nodes under the "texts"
 * node and are read back as strings, while the remaining public methods forward named events to
 * the state machines of the buttons and the benefits box.
 */
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using ContentSystem.Scenes;
using Monosyne.Content;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Localization.API.PluralText;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using BRITEVEX.RestoreYourBalance.Model;
using BRITEVEX.RestoreYourBalance.Utils;

namespace BRITEVEX.RestoreYourBalance.View
{
    [SceneResource("Popups/RestoreYourBalance/sceneAreYouSure@.object", ScreenConstructor.Simple, ContentSystem.Scenes.SceneVersion.V3)]
    public class RestoreYourBalanceAreYouSurePopup : RestoreYourBalancePopupBase
    {
        /// <summary>
        /// Assigned only after the base constructor returns and read only in SetData, so SetData
        /// has to run after construction has finished.
        /// </summary>
        private readonly IPluralTextResolver _textResolver;

        /// <summary>
        /// Root under which the other nodes are searched; _texts, _restoreBtn and
        /// _extraBenefitsBoxContainer in turn parent the plural templates, the button label and the
        /// benefits box.
        /// </summary>
        public ControlNode _areYouSurePopup;
        public ControlNode _texts;
        public ButtonNode _restoreBtn;
        public BitmapTextNode _timeAgoTxt;
        public BitmapTextNode _txtOldBalance;
        public BitmapTextNode _areYouSureTxtTitle3;
        public ButtonNode _closeBtn;
        public ControlNode _extraBenefitsBoxContainer;
        /// <summary>
        /// Each template node holds the localized text for one plural category (zero, one, two,
        /// few, many, other, as in the CLDR plural rules) of the days, hours or minutes phrase;
        /// they are read through the string properties at the end of the class.
        /// </summary>
        public BitmapTextNode _daysAgo_one;
        public BitmapTextNode _daysAgo_other;
        public BitmapTextNode _daysAgo_many;
        public BitmapTextNode _daysAgo_few;
        public BitmapTextNode _daysAgo_two;
        public BitmapTextNode _daysAgo_zero;
        public BitmapTextNode _hoursAgo_one;
        public BitmapTextNode _hoursAgo_other;
        public BitmapTextNode _hoursAgo_many;
        public BitmapTextNode _hoursAgo_few;
        public BitmapTextNode _hoursAgo_two;
        public BitmapTextNode _hoursAgo_zero;
        /// <summary>
        /// Passed to the time formatter in SetData as the template for the combined
        /// hours-and-minutes phrase.
        /// </summary>
        public BitmapTextNode _hoursMinutesAgoTxt;
        public BitmapTextNode _minutesAgo_one;
        public BitmapTextNode _minutesAgo_other;
        public BitmapTextNode _minutesAgo_many;
        public BitmapTextNode _minutesAgo_few;
        public BitmapTextNode _minutesAgo_two;
        public BitmapTextNode _minutesAgo_zero;
        /// <summary>
        /// Template for the restore label; SetData fills it with the price and writes the result
        /// into _restoreBtnTxt, leaving this node itself unchanged.
        /// </summary>
        public BitmapTextNode _txtRestoreBtn;
        public BitmapTextNode _okTxtRestoreBtn;
        public BitmapTextNode _restoreBtnTxt;
        public ContainerNode _extraBenefitsBox;

        public RestoreYourBalanceAreYouSurePopup(ContainerNode node, IHierarchicContentManager contentManager,
            IPluralTextResolver textResolver,
            ICurrencyFormatter currencyFormatter) :
            base(node, contentManager, currencyFormatter)
        {
            // Needs _restoreBtn and _closeBtn to be found already when this body runs, and both
            // are assigned only in InitializeComponents; restore reports Yes to the caller, close
            // reports No.
            _restoreBtn.Clicked += () => { DoClose(YesNoPopupResult.Yes); };

            _closeBtn.Clicked += () => { DoClose(YesNoPopupResult.No); };

            _textResolver = textResolver;
        }

        /// <summary>
        /// Hands the base class the inner ExtraBenefitsBox node, not the ExtraBenefitsBoxContainer
        /// that receives the show and hide events.
        /// </summary>
        public override ContainerNode BenefitsBoxContainer => _extraBenefitsBox;

        public override void SetData(RestoreYourBalanceModel data, PaymentPageTemplateOptionModel paymentOption)
        {
            // The elapsed milliseconds, the plural resolver, the popup node and the
            // hours-and-minutes template all go to RestoreYourBalanceTimeFormatter, which produces
            // the whole phrase shown in TimeAgoTxt.
            _timeAgoTxt.TextLineRenderer.Text = RestoreYourBalanceTimeFormatter.GetFormattedTimeString(
                data.millisAgo, _textResolver, _areYouSurePopup, _hoursMinutesAgoTxt.GetVisualText());
            _txtOldBalance.TextLineRenderer.Text = data.maxBalance.ToCommaSeparatedString();
            // Only _restoreBtnTxt is written, so calling SetData again with another payment option
            // rebuilds the label from the untouched template.
            _restoreBtnTxt.TextLineRenderer.Text = _txtRestoreBtn.GetFormattedText(_currencyFormatter.FormatCostWithSign(paymentOption));
        }

        /// <summary>
        /// Each of these methods posts one named event to a node's state machine; the strings have
        /// to match the event names defined in the scene.
        /// </summary>
        public void RestoreBtn_NoSoundHover()
        {
            _restoreBtn.PostStateMachineEvent("noSoundHover");
        }

        public void RestoreBtn_YesSoundHover()
        {
            _restoreBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void RestoreBtn_Up()
        {
            _restoreBtn.PostStateMachineEvent("up");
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
        /// Shows or hides the benefits box by driving the container's state machine, not the box
        /// node itself.
        /// </summary>
        public void ExtraBenefitsBoxContainer_ShowExtraBenefitsBox()
        {
            _extraBenefitsBoxContainer.PostStateMachineEvent("ShowExtraBenefitsBox");
        }

        public void ExtraBenefitsBoxContainer_HideExtraBenefitsBox()
        {
            _extraBenefitsBoxContainer.PostStateMachineEvent("HideExtraBenefitsBox");
        }

        protected override void InitializeComponents()
        {
            // Lookups run parent first: _areYouSurePopup before anything under it, _texts before
            // the templates, _restoreBtn before RestoreBtnTxt and the container before
            // ExtraBenefitsBox; reordering them would call FindById on a null parent.
            _areYouSurePopup = this._sceneObject.FindById<ControlNode>("AreYouSurePopup");
            _texts = this._areYouSurePopup.FindById<ControlNode>("texts");
            _restoreBtn = this._areYouSurePopup.FindById<ButtonNode>("RestoreBtn");
            _timeAgoTxt = this._areYouSurePopup.FindById<BitmapTextNode>("TimeAgoTxt");
            _txtOldBalance = this._areYouSurePopup.FindById<BitmapTextNode>("TxtOldBalance");
            _areYouSureTxtTitle3 = this._areYouSurePopup.FindById<BitmapTextNode>("areYouSureTxtTitle3");
            _closeBtn = this._areYouSurePopup.FindById<ButtonNode>("CloseBtn");
            _extraBenefitsBoxContainer = this._areYouSurePopup.FindById<ControlNode>("ExtraBenefitsBoxContainer");
            _daysAgo_one = this._texts.FindById<BitmapTextNode>("daysAgo_one");
            _daysAgo_other = this._texts.FindById<BitmapTextNode>("daysAgo_other");
            _daysAgo_many = this._texts.FindById<BitmapTextNode>("daysAgo_many");
            _daysAgo_few = this._texts.FindById<BitmapTextNode>("daysAgo_few");
            _daysAgo_two = this._texts.FindById<BitmapTextNode>("daysAgo_two");
            _daysAgo_zero = this._texts.FindById<BitmapTextNode>("daysAgo_zero");
            _hoursAgo_one = this._texts.FindById<BitmapTextNode>("hoursAgo_one");
            _hoursAgo_other = this._texts.FindById<BitmapTextNode>("hoursAgo_other");
            _hoursAgo_many = this._texts.FindById<BitmapTextNode>("hoursAgo_many");
            _hoursAgo_few = this._texts.FindById<BitmapTextNode>("hoursAgo_few");
            _hoursAgo_two = this._texts.FindById<BitmapTextNode>("hoursAgo_two");
            _hoursAgo_zero = this._texts.FindById<BitmapTextNode>("hoursAgo_zero");
            _hoursMinutesAgoTxt = this._texts.FindById<BitmapTextNode>("hoursMinutesAgoTxt");
            _minutesAgo_one = this._texts.FindById<BitmapTextNode>("minutesAgo_one");
            _minutesAgo_other = this._texts.FindById<BitmapTextNode>("minutesAgo_other");
            _minutesAgo_many = this._texts.FindById<BitmapTextNode>("minutesAgo_many");
            _minutesAgo_few = this._texts.FindById<BitmapTextNode>("minutesAgo_few");
            _minutesAgo_two = this._texts.FindById<BitmapTextNode>("minutesAgo_two");
            _minutesAgo_zero = this._texts.FindById<BitmapTextNode>("minutesAgo_zero");
            _txtRestoreBtn = this._texts.FindById<BitmapTextNode>("txtRestoreBtn");
            _okTxtRestoreBtn = this._texts.FindById<BitmapTextNode>("okTxtRestoreBtn");
            _restoreBtnTxt = this._restoreBtn.FindById<BitmapTextNode>("RestoreBtnTxt");
            _extraBenefitsBox = this._extraBenefitsBoxContainer.FindById<ContainerNode>("ExtraBenefitsBox");
            // Runs after every lookup, so if the base reads BenefitsBoxContainer it already
            // returns the found box.
            base.InitializeComponents();
        }

        /// <summary>
        /// These properties read the current localized text of each template node at call time; the
        /// suffix names the plural category that the template serves.
        /// </summary>
        public string DaysAgoOneText => this._daysAgo_one.GetVisualText();

        public string DaysAgoOtherText => this._daysAgo_other.GetVisualText();

        public string DaysAgoManyText => this._daysAgo_many.GetVisualText();

        public string DaysAgoFewText => this._daysAgo_few.GetVisualText();

        public string DaysAgoTwoText => this._daysAgo_two.GetVisualText();

        public string DaysAgoZeroText => this._daysAgo_zero.GetVisualText();

        public string HoursAgoOneText => this._hoursAgo_one.GetVisualText();

        public string HoursAgoOtherText => this._hoursAgo_other.GetVisualText();

        public string HoursAgoManyText => this._hoursAgo_many.GetVisualText();

        public string HoursAgoFewText => this._hoursAgo_few.GetVisualText();

        public string HoursAgoTwoText => this._hoursAgo_two.GetVisualText();

        public string HoursAgoZeroText => this._hoursAgo_zero.GetVisualText();

        public string HoursMinutesAgoTxtText => this._hoursMinutesAgoTxt.GetVisualText();

        public string MinutesAgoOneText => this._minutesAgo_one.GetVisualText();

        public string MinutesAgoOtherText => this._minutesAgo_other.GetVisualText();

        public string MinutesAgoManyText => this._minutesAgo_many.GetVisualText();

        public string MinutesAgoFewText => this._minutesAgo_few.GetVisualText();

        public string MinutesAgoTwoText => this._minutesAgo_two.GetVisualText();

        public string MinutesAgoZeroText => this._minutesAgo_zero.GetVisualText();

        public string TxtRestoreBtnText => this._txtRestoreBtn.GetVisualText();

        public string OkTxtRestoreBtnText => this._okTxtRestoreBtn.GetVisualText();
    }
}
