/*
 * Runs a popup that offers to restore an earlier balance. It finds its scene nodes by ID, then
 * SetData fills in how long ago the old balance was, the old and current balances and the priced
 * restore button. The restore button closes the popup with Yes and the close button with No. The
 * current balance is kept up to date by a subscription to the balance provider's Updated event,
 * taken in the constructor and removed in Dispose.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using SF.Common.UI;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.RestoreYourBalance.Model;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Ext.Utils;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using BRITEVEX.RestoreYourBalance.Utils;

namespace BRITEVEX.RestoreYourBalance.View
{
	#region SceneObject: RestoreYourBalancePopup

	/// <summary>
	/// The IDs looked up in InitializeComponents must match the nodes of the scene named in this
	/// attribute.
	/// </summary>
	[SceneResource("Popups/RestoreYourBalance/sceneRestoreYourBalance@.object", ScreenConstructor.RESOLUTION_BASED, SceneVersion.V3)]
	public class RestoreYourBalancePopup : RestoreYourBalancePopupBase
#pragma warning restore 1591
	{
		
		private readonly IBalanceProvider _balanceProvider;
		private readonly IPluralTextResolver _textResolver;
		#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
		public ControlNode _restoreYourBalancePopup;
		public ControlNode _texts;
		public BitmapTextNode _badgeTxtLine2;
		public BitmapTextNode _badgeTxtLine1;
		public ButtonNode _restoreBtn;
		public BitmapTextNode _timeAgoTxt;
		public BitmapTextNode _oldBalanceTxt;
		public BitmapTextNode _currentBalanceTxt;
		public BitmapTextNode _restoreYourBalancePopupCurrentBalanceTxt;
		public ButtonNode _closeBtn;
		public ControlNode _extraBenefitsBoxContainer;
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
		public BitmapTextNode _hoursMinutesAgoTxt;
		public BitmapTextNode _minutesAgo_one;
		public BitmapTextNode _minutesAgo_other;
		public BitmapTextNode _minutesAgo_many;
		public BitmapTextNode _minutesAgo_few;
		public BitmapTextNode _minutesAgo_two;
		public BitmapTextNode _minutesAgo_zero;
		public BitmapTextNode _txtRestoreBtn;
		public BitmapTextNode _okTxtRestoreBtn;
		public BitmapTextNode _restoreBtnTxt;
		public ContainerNode _extraBenefitsBox;
		#pragma warning restore 1591

		/// <summary>
		/// This hands the base class the inner ExtraBenefitsBox node, not its
		/// ExtraBenefitsBoxContainer parent; the parent is the node that gets the show and hide
		/// state machine events.
		/// </summary>
		public override ContainerNode BenefitsBoxContainer => _extraBenefitsBox;

		public RestoreYourBalancePopup(ContainerNode node, IHierarchicContentManager contentManager, IBalanceProvider balanceProvider, IPluralTextResolver textResolver, ICurrencyFormatter currencyFormatter) : base(node, contentManager, currencyFormatter)
		{
			// The body dereferences _restoreBtn, _closeBtn and the balance provider, so those
			// nodes must already be assigned when it runs; the base constructor runs before this
			// body, and InitializeComponents is where the nodes are looked up.
			_balanceProvider = balanceProvider;

			// Both buttons close the popup, and the result tells the caller whether restore was
			// chosen (Yes) or declined (No); the back button also gives No.
			_restoreBtn.Clicked += () => DoClose(YesNoPopupResult.Yes);
			_closeBtn.Clicked += () => DoClose(YesNoPopupResult.No);

			// The provider holds a reference to this popup through this handler until Dispose
			// removes it.
			_balanceProvider.Balance.Updated += UpdateCurrentBalance;

			_textResolver = textResolver;
		}

		public override void SetData(RestoreYourBalanceModel data, PaymentPageTemplateOptionModel paymentOption)
		{
			// The elapsed time comes from data.millisAgo, formatted with the plural resolver, the
			// popup root node and the scene text of hoursMinutesAgoTxt as the template.
			_timeAgoTxt.TextLineRenderer.Text = RestoreYourBalanceTimeFormatter.GetFormattedTimeString(data.millisAgo, _textResolver, _restoreYourBalancePopup, TextHelpers.GetVisualText(_hoursMinutesAgoTxt));
			_oldBalanceTxt.TextLineRenderer.Text = data.maxBalance.ToCommaSeparatedString();
			// The button label is the scene template from txtRestoreBtn, filled with the payment
			// option's price as formatted with its sign.
			_restoreBtnTxt.TextLineRenderer.Text = TextHelpers.GetFormattedText(_txtRestoreBtn, _currencyFormatter.FormatCostWithSign(paymentOption));
			// This is called directly because the Updated event covers only later changes; without
			// this call the current balance keeps its scene text until the next update.
			UpdateCurrentBalance();
		}

		#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The handler is removed only on explicit disposal, so the provider stops calling
				// into a popup that is gone.
				_balanceProvider.Balance.Updated -= UpdateCurrentBalance;
			}

			base.Dispose(disposing);
		}

		private void UpdateCurrentBalance()
		{
			// The balance is rounded half away from zero before formatting, so 1234.5 shows as
			// 1235 where the default banker's rounding would give 1234.
			var t = Math.Round(_balanceProvider.Balance.RealBalance, MidpointRounding.AwayFromZero);
			// This writes to the node with ID CurrentBalanceTxt; the node with ID
			// currentBalanceTxt, which differs only in case, is not written here.
			_restoreYourBalancePopupCurrentBalanceTxt.TextLineRenderer.Text = t.ToCommaSeparatedString();
		}

		/// <summary>
		/// Each of these methods posts one named event to a node's state machine, and each string
		/// must match an event name defined in the scene.
		/// </summary>
		public void RestoreBtn_NoSoundHover() { _restoreBtn.PostStateMachineEvent("noSoundHover"); }
		public void RestoreBtn_YesSoundHover() { _restoreBtn.PostStateMachineEvent("yesSoundHover"); }
		public void RestoreBtn_Up() { _restoreBtn.PostStateMachineEvent("up"); }
		public void CloseBtn_NoSoundHover() { _closeBtn.PostStateMachineEvent("noSoundHover"); }
		public void CloseBtn_YesSoundHover() { _closeBtn.PostStateMachineEvent("yesSoundHover"); }
		public void CloseBtn_Up() { _closeBtn.PostStateMachineEvent("up"); }
		public void ExtraBenefitsBoxContainer_ShowExtraBenefitsBox() { _extraBenefitsBoxContainer.PostStateMachineEvent("ShowExtraBenefitsBox"); }
		public void ExtraBenefitsBoxContainer_HideExtraBenefitsBox() { _extraBenefitsBoxContainer.PostStateMachineEvent("HideExtraBenefitsBox"); }

		protected override void InitializeComponents()
		{
			// The lookups go from the scene object to the popup root and then into its children,
			// so each parent is found before the nodes beneath it.
			_restoreYourBalancePopup = _sceneObject.FindById<ControlNode>("RestoreYourBalancePopup");
			_texts = _restoreYourBalancePopup.FindById<ControlNode>("texts");
			_badgeTxtLine2 = _restoreYourBalancePopup.FindById<BitmapTextNode>("badgeTxtLine2");
			_badgeTxtLine1 = _restoreYourBalancePopup.FindById<BitmapTextNode>("badgeTxtLine1");
			_restoreBtn = _restoreYourBalancePopup.FindById<ButtonNode>("RestoreBtn");
			_timeAgoTxt = _restoreYourBalancePopup.FindById<BitmapTextNode>("TimeAgoTxt");
			_oldBalanceTxt = _restoreYourBalancePopup.FindById<BitmapTextNode>("OldBalanceTxt");
			_currentBalanceTxt = _restoreYourBalancePopup.FindById<BitmapTextNode>("currentBalanceTxt");
			_restoreYourBalancePopupCurrentBalanceTxt = _restoreYourBalancePopup.FindById<BitmapTextNode>("CurrentBalanceTxt");
			_closeBtn = _restoreYourBalancePopup.FindById<ButtonNode>("CloseBtn");
			_extraBenefitsBoxContainer = _restoreYourBalancePopup.FindById<ControlNode>("ExtraBenefitsBoxContainer");
			// The plural texts, the hours-and-minutes template and both restore button templates
			// sit under the texts node, not directly under the popup root.
			_daysAgo_one = _texts.FindById<BitmapTextNode>("daysAgo_one");
			_daysAgo_other = _texts.FindById<BitmapTextNode>("daysAgo_other");
			_daysAgo_many = _texts.FindById<BitmapTextNode>("daysAgo_many");
			_daysAgo_few = _texts.FindById<BitmapTextNode>("daysAgo_few");
			_daysAgo_two = _texts.FindById<BitmapTextNode>("daysAgo_two");
			_daysAgo_zero = _texts.FindById<BitmapTextNode>("daysAgo_zero");
			_hoursAgo_one = _texts.FindById<BitmapTextNode>("hoursAgo_one");
			_hoursAgo_other = _texts.FindById<BitmapTextNode>("hoursAgo_other");
			_hoursAgo_many = _texts.FindById<BitmapTextNode>("hoursAgo_many");
			_hoursAgo_few = _texts.FindById<BitmapTextNode>("hoursAgo_few");
			_hoursAgo_two = _texts.FindById<BitmapTextNode>("hoursAgo_two");
			_hoursAgo_zero = _texts.FindById<BitmapTextNode>("hoursAgo_zero");
			_hoursMinutesAgoTxt = _texts.FindById<BitmapTextNode>("hoursMinutesAgoTxt");
			_minutesAgo_one = _texts.FindById<BitmapTextNode>("minutesAgo_one");
			_minutesAgo_other = _texts.FindById<BitmapTextNode>("minutesAgo_other");
			_minutesAgo_many = _texts.FindById<BitmapTextNode>("minutesAgo_many");
			_minutesAgo_few = _texts.FindById<BitmapTextNode>("minutesAgo_few");
			_minutesAgo_two = _texts.FindById<BitmapTextNode>("minutesAgo_two");
			_minutesAgo_zero = _texts.FindById<BitmapTextNode>("minutesAgo_zero");
			_txtRestoreBtn = _texts.FindById<BitmapTextNode>("txtRestoreBtn");
			_okTxtRestoreBtn = _texts.FindById<BitmapTextNode>("okTxtRestoreBtn");
			// RestoreBtnTxt is looked up inside the restore button itself, and SetData writes the
			// priced label into it.
			_restoreBtnTxt = _restoreBtn.FindById<BitmapTextNode>("RestoreBtnTxt");
			_extraBenefitsBox = _extraBenefitsBoxContainer.FindById<ContainerNode>("ExtraBenefitsBox");
			// Base initialization runs only after every field here has been assigned.
			base.InitializeComponents();
		}

		/// <summary>
		/// These properties return the scene-authored text of each template node, one for each
		/// plural category (zero, one, two, few, many, other) for days, hours and minutes.
		/// </summary>
		public string DaysAgoOneText => TextHelpers.GetVisualText(_daysAgo_one);
		public string DaysAgoOtherText => TextHelpers.GetVisualText(_daysAgo_other);
		public string DaysAgoManyText => TextHelpers.GetVisualText(_daysAgo_many);
		public string DaysAgoFewText => TextHelpers.GetVisualText(_daysAgo_few);
		public string DaysAgoTwoText => TextHelpers.GetVisualText(_daysAgo_two);
		public string DaysAgoZeroText => TextHelpers.GetVisualText(_daysAgo_zero);
		public string HoursAgoOneText => TextHelpers.GetVisualText(_hoursAgo_one);
		public string HoursAgoOtherText => TextHelpers.GetVisualText(_hoursAgo_other);
		public string HoursAgoManyText => TextHelpers.GetVisualText(_hoursAgo_many);
		public string HoursAgoFewText => TextHelpers.GetVisualText(_hoursAgo_few);
		public string HoursAgoTwoText => TextHelpers.GetVisualText(_hoursAgo_two);
		public string HoursAgoZeroText => TextHelpers.GetVisualText(_hoursAgo_zero);
		public string HoursMinutesAgoTxtText => TextHelpers.GetVisualText(_hoursMinutesAgoTxt);
		public string MinutesAgoOneText => TextHelpers.GetVisualText(_minutesAgo_one);
		public string MinutesAgoOtherText => TextHelpers.GetVisualText(_minutesAgo_other);
		public string MinutesAgoManyText => TextHelpers.GetVisualText(_minutesAgo_many);
		public string MinutesAgoFewText => TextHelpers.GetVisualText(_minutesAgo_few);
		public string MinutesAgoTwoText => TextHelpers.GetVisualText(_minutesAgo_two);
		public string MinutesAgoZeroText => TextHelpers.GetVisualText(_minutesAgo_zero);
		public string TxtRestoreBtnText => TextHelpers.GetVisualText(_txtRestoreBtn);
		public string OkTxtRestoreBtnText => TextHelpers.GetVisualText(_okTxtRestoreBtn);
		#pragma warning restore 1591
    }
	#endregion
}
