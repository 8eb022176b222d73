/*
 * Binds a stamp-card panel scene to the IStampCardView members. InitializeComponents resolves
 * named nodes under StampItContainer, estimatedPrize and the scene root. The constructor forwards
 * touches on the fade, stamp button and info button to public events, and the setters write text
 * or visibility straight to those nodes. Layout, show and hide calls become named state machine
 * events posted to StampItContainer or estimatedPrize, and ShowPaymentPageIntro is the one
 * awaitable variant. Disposing is raised just before base disposal when the view is disposed
 * explicitly.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext.Utils;
using SF.Common.UI;
using SF.Common.UI.Controls;
using BRITEVEX.StampCards.View.Presenter.Interfaces;

namespace BRITEVEX.StampCards.View.PaymentPageFacelift
{
	[SceneResource("StampCardsIndication/sceneStampIt@.object", ScreenConstructor.DefaultFactory)]
	public partial class PaymentPageFaceliftStampCardView : UIControlV3, IStampCardView
	{
		public PaymentPageFaceliftStampCardView([NotNull] ContainerNode rootNode, [NotNull] IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
			// Each lambda reads the event field when the touch happens, so handlers attached after
			// construction still run; subscribing the event delegate itself would bind only the
			// no-op default that exists now. This body needs _fade, _stampBtn and _btn_info to be
			// assigned by InitializeComponents already, otherwise the subscription throws.
			_fade.TouchEvent += (w, e) => FadeTouchEvent(w, e);
			_stampBtn.TouchEvent += (w, e) => StampButtonTouchEvent(w, e);
			_btn_info.TouchEvent += (w, e) => InfoButtonTouchEvent(w, e);
		}

		/// <summary>
		/// This property and TxtYourPrizeYourEstimatedPrizeText read the same node; all three nodes
		/// here are looked up from the scene root, not from estimatedPrize.
		/// </summary>
		public string YourEstimatedPrizeText => _txt_yourPrize_your_estimated_prize.GetVisualText();
		public string YourPrizeStartFillingText => _txt_yourPrize_start_filling.GetVisualText();
		public string YourStampCardText => _txt_amount_your_stamp_card.GetVisualText();
		public ContainerNode StampContainer => _stampContainer;
		public ControlNode Content => this;

		/// <summary>
		/// Each event starts as a no-op delegate, so the forwarding lambdas in the constructor can
		/// invoke it without a null check even when nothing has subscribed.
		/// </summary>
		public event Action<WidgetNode, AbstractTouchEvent> FadeTouchEvent = (a, b) => { };
		public event Action<WidgetNode, AbstractTouchEvent> StampButtonTouchEvent = (a, b) => { };
		public event Action<WidgetNode, AbstractTouchEvent> InfoButtonTouchEvent = (a, b) => { };

		public void SetFadeHidden(bool isHidden)
		{
			_fade.Hidden = isHidden;
		}

		public void SetExpireTextHidden(bool isHidden)
		{
			_expireTxt.Hidden = isHidden;
		}

		public void SetTimerTextHidden(bool isHidden)
		{
			_txt_timer.Hidden = isHidden;
		}

		public void SetTimerText(string text)
		{
			_txt_timer.TextRenderer.Text = text;
		}

		public void SetYourPrizeText(string text)
		{
			_txt_yourPrize.TextRenderer.Text = text;
		}

		/// <summary>
		/// One amount is mirrored into three nodes: txt_amount and txtGoldenAmountInfo under
		/// estimatedPrize, and txtGoldenPrizeAmount directly under StampItContainer.
		/// </summary>
		public void SetAmountText(string text)
		{
			_txt_amount.TextRenderer.Text = text;
			_txtGoldenAmountInfo.TextRenderer.Text = text;
			_txtGoldenPrizeAmount.TextRenderer.Text = text;
		}

		public void ShowStampContainer()
		{
			StampItContainer_Show();
		}

		public void HideStampContainer()
		{
			StampItContainer_Hide();
		}

		/// <summary>
		/// Posts the same showGoldPrize event as StampItContainer_ShowGoldPrize, but through the
		/// async call, so the caller can await it and cancel it with the token.
		/// </summary>
		public Task ShowPaymentPageIntro(CancellationToken token)
		{
			return _stampItContainer.PostStateMachineEventAsync("showGoldPrize", token);
		}

		/// <summary>
		/// Maps to the withGoldenPrize state of estimatedPrize, while MiniGameNoGoldLayout maps to
		/// withoutExpiration; withExpiration is reachable only through
		/// EstimatedPrize_WithExpiration.
		/// </summary>
		public void MiniGameLayout()
		{
			EstimatedPrize_WithGoldenPrize();
		}

		public void MiniGameNoGoldLayout()
		{
			EstimatedPrize_WithoutExpiration();
		}

		/// <summary>
		/// Disposing fires only on explicit disposal, when disposing is true, and before
		/// base.Dispose runs; a finalizer-path call skips it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Disposing();

			base.Dispose(disposing);
		}

		public event Action Disposing = () => { };
	}

	public partial class PaymentPageFaceliftStampCardView
	{//StateMachineEvents
		/// <summary>
		/// Each method in this part posts one fixed event name to one node's state machine and does
		/// not wait for the transition; the names are matched against the state machine in the
		/// scene resource.
		/// </summary>
		public void StampItContainer_Static()
		{
			_stampItContainer.PostStateMachineEvent("static");
		}

		public void StampItContainer_Show()
		{
			_stampItContainer.PostStateMachineEvent("show");
		}

		public void StampItContainer_Hide()
		{
			_stampItContainer.PostStateMachineEvent("hide");
		}

		public void StampItContainer_PutOn()
		{
			_stampItContainer.PostStateMachineEvent("put_on");
		}

		public void StampItContainer_ShowGoldPrize()
		{
			_stampItContainer.PostStateMachineEvent("showGoldPrize");
		}

		public void StampItContainer_StaticGoldPrize()
		{
			_stampItContainer.PostStateMachineEvent("staticGoldPrize");
		}
		/// <summary>
		/// These three events switch the estimatedPrize layout between the expiration,
		/// no-expiration and golden-prize variants.
		/// </summary>
		public void EstimatedPrize_WithExpiration()
		{
			_estimatedPrize.PostStateMachineEvent("withExpiration");
		}

		public void EstimatedPrize_WithoutExpiration()
		{
			_estimatedPrize.PostStateMachineEvent("withoutExpiration");
		}

		public void EstimatedPrize_WithGoldenPrize()
		{
			_estimatedPrize.PostStateMachineEvent("withGoldenPrize");
		}
		/// <summary>
		/// Both buttons share the same pattern of a hover event with sound, a hover event without
		/// sound, and an up event; only stampBtn also has a separate up1 event.
		/// </summary>
		public void Btn_info_NoSoundHover()
		{
			_btn_info.PostStateMachineEvent("noSoundHover");
		}

		public void Btn_info_YesSoundHover()
		{
			_btn_info.PostStateMachineEvent("yesSoundHover");
		}

		public void Btn_info_Up()
		{
			_btn_info.PostStateMachineEvent("up");
		}
		public void StampBtn_NoSoundHover()
		{
			_stampBtn.PostStateMachineEvent("noSoundHover");
		}

		public void StampBtn_YesSoundHover()
		{
			_stampBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void StampBtn_Up()
		{
			_stampBtn.PostStateMachineEvent("up");
		}

		public void StampBtn_Up1()
		{
			_stampBtn.PostStateMachineEvent("up1");
		}
	}

	public partial class PaymentPageFaceliftStampCardView //Controls members initialization
	{

		/// <summary>
		/// Lookups run parent-first. _stampItContainer and _estimatedPrize must be found before
		/// their children are searched, and _estimatedPrizetexts before the plural_day nodes are
		/// searched across it. The base implementation is called last, after every field is set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_stampItContainer = _sceneObject.FindById<ControlNode>("StampItContainer");
			_txtGoldenPrizeAmount = _stampItContainer.FindById<BitmapTextNode>("txtGoldenPrizeAmount");
			_estimatedPrize = _stampItContainer.FindById<ControlNode>("estimatedPrize");
			_stampIt = _stampItContainer.FindById<BitmapTextNode>("stampIt");
			_txtGoldenPrize = _stampItContainer.FindById<BitmapTextNode>("txtGoldenPrize");
			_stampContainer = _stampItContainer.FindById<ContainerNode>("StampContainer");
			_btn_info = _stampItContainer.FindById<ButtonNode>("Btn_info");
			_stampBtn = _stampItContainer.FindById<ButtonNode>("stampBtn");
			_fade = _stampItContainer.FindById<WidgetNode>("fade");
			_txt_timer = _estimatedPrize.FindById<BitmapTextNode>("Txt_timer");
			_expireTxt = _estimatedPrize.FindById<BitmapTextNode>("ExpireTxt");
			_txt_amount = _estimatedPrize.FindById<BitmapTextNode>("txt_amount");
			_txt_yourPrize = _estimatedPrize.FindById<BitmapTextNode>("txt_yourPrize");
			_txtYourCard = _estimatedPrize.FindById<BitmapTextNode>("txtYourCard");
			_txtGoldenAmountInfo = _estimatedPrize.FindById<BitmapTextNode>("txtGoldenAmountInfo");
			_txtStartFilling = _estimatedPrize.FindById<BitmapTextNode>("txtStartFilling");
			_txtCurrentPrize = _estimatedPrize.FindById<BitmapTextNode>("txtCurrentPrize");
			// Collects every node with the id texts under estimatedPrize as a read-only
			// collection; the following plural_day lookups search across that whole collection
			// rather than a single container.
			_estimatedPrizetexts = _estimatedPrize.FindAllById<ContainerNode>("texts");
			_plural_day_zero = _estimatedPrizetexts.FindById<BitmapTextNode>("plural_day_zero");
			_plural_day_one = _estimatedPrizetexts.FindById<BitmapTextNode>("plural_day_one");
			_plural_day_two = _estimatedPrizetexts.FindById<BitmapTextNode>("plural_day_two");
			_plural_day_few = _estimatedPrizetexts.FindById<BitmapTextNode>("plural_day_few");
			_plural_day_many = _estimatedPrizetexts.FindById<BitmapTextNode>("plural_day_many");
			_plural_day_other = _estimatedPrizetexts.FindById<BitmapTextNode>("plural_day_other");
			// These four nodes are searched from the scene root rather than from a sub-container.
			_txt_amount_your_stamp_card = _sceneObject.FindById<BitmapTextNode>("txt_amount_your_stamp_card");
			_txt_amount_0 = _sceneObject.FindById<BitmapTextNode>("txt_amount_0");
			_txt_yourPrize_start_filling = _sceneObject.FindById<BitmapTextNode>("txt_yourPrize_start_filling");
			_txt_yourPrize_your_estimated_prize = _sceneObject.FindById<BitmapTextNode>("txt_yourPrize_your_estimated_prize");
			base.InitializeComponents();
		}
	}

	public partial class PaymentPageFaceliftStampCardView
	{
		/// <summary>
		/// The fields are public, so code outside the class can reach every resolved node, not only
		/// the wrapper methods.
		/// </summary>
		public ControlNode _stampItContainer;
		public BitmapTextNode _txtGoldenPrizeAmount;
		public ControlNode _estimatedPrize;
		public BitmapTextNode _stampIt;
		public BitmapTextNode _txtGoldenPrize;
		public ContainerNode _stampContainer;
		public ButtonNode _btn_info;
		public ButtonNode _stampBtn;
		public WidgetNode _fade;
		public BitmapTextNode _txt_timer;
		public BitmapTextNode _expireTxt;
		public BitmapTextNode _txt_amount;
		public BitmapTextNode _txt_yourPrize;
		public BitmapTextNode _txtYourCard;
		public BitmapTextNode _txtGoldenAmountInfo;
		public BitmapTextNode _txtStartFilling;
		public BitmapTextNode _txtCurrentPrize;
		public IReadOnlyCollection<ContainerNode> _estimatedPrizetexts;
		public BitmapTextNode _plural_day_zero;
		public BitmapTextNode _plural_day_one;
		public BitmapTextNode _plural_day_two;
		public BitmapTextNode _plural_day_few;
		public BitmapTextNode _plural_day_many;
		public BitmapTextNode _plural_day_other;
		public BitmapTextNode _txt_amount_your_stamp_card;
		public BitmapTextNode _txt_amount_0;
		public BitmapTextNode _txt_yourPrize_start_filling;
		public BitmapTextNode _txt_yourPrize_your_estimated_prize;

	}
	public partial class PaymentPageFaceliftStampCardView //Control accessors
	{
		/// <summary>
		/// Each accessor returns the node's visual text at the moment of the call, so the value
		/// reflects whatever text the node currently holds.
		/// </summary>
		public string PluralDayZeroText => _plural_day_zero.GetVisualText();
		public string PluralDayOneText => _plural_day_one.GetVisualText();
		public string PluralDayTwoText => _plural_day_two.GetVisualText();
		public string PluralDayFewText => _plural_day_few.GetVisualText();
		public string PluralDayManyText => _plural_day_many.GetVisualText();
		public string PluralDayOtherText => _plural_day_other.GetVisualText();
		public string TxtAmountYourStampCardText => _txt_amount_your_stamp_card.GetVisualText();
		public string TxtAmount0Text => _txt_amount_0.GetVisualText();
		public string TxtYourPrizeStartFillingText => _txt_yourPrize_start_filling.GetVisualText();
		public string TxtYourPrizeYourEstimatedPrizeText => _txt_yourPrize_your_estimated_prize.GetVisualText();

	}
}
