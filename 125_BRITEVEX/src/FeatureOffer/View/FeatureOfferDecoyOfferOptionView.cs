/*
 * Shows one option card of a decoy offer and binds its scene nodes by id in InitializeComponents.
 * Its setters fill in prices, badges and icons from option and card models. Its visual states
 * change by posting named events to the scene's state machines. The expand and shrink callbacks
 * given to the benefit box factory keep the box, the text container and the badges in step.
 * Purchases are reported through BuyClickedWithOptionId. Every setter relies on
 * InitializeComponents having assigned the node fields, and Dispose releases the benefit box
 * holder and then raises Disposing.
 */
#pragma warning disable 1591

namespace BRITEVEX.FeatureOffer.View
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Monosyne.Components;
	using Monosyne.Content;
	using Monosyne.Ext;
	using Monosyne.Ext.Utils;
	using Monosyne.Renderers;
	using Monosyne.Scene.V3;
	using Monosyne.Scene.V3.Widgets;
	using PaymentPageTemplate.API;
	using PaymentPageTemplate.API.Model;
	using SF.Common.Model;
	using SF.Common.UI;
	using SF.Common.UI.Controls.V3;
	using SF.Common.Utils;
	using BRITEVEX.AutofacExtensions.Factories;
	using BRITEVEX.FeatureOffer.Command;
	using BRITEVEX.FeatureOffer.Enum;
	using BRITEVEX.Payments.API.Model;

	/// <summary>
	/// The three scene files are listed small, medium, large, the same order as the index constants
	/// 0, 1 and 2 below.
	/// </summary>
	[MultiSceneResource(ContentSystem.Scenes.SceneVersion.V3, "DecoyOffer/sceneOptionSmall.object", "DecoyOffer/sceneOptionMedium.object", "DecoyOffer/sceneOptionLarge.object")]
	[SceneResource("DecoyOffer/sceneOptionSmall.object", ScreenConstructor.GameObjectResource)]
	public class FeatureOfferDecoyOfferOptionView : UIControlV3, IFeatureOfferOptionView
	{
		/// <summary>
		/// Positions of the small, medium and large scene files in the MultiSceneResource list
		/// above.
		/// </summary>
		public const int SmallSizeResourceIndex = 0;
		public const int MediumSizeResourceIndex = 1;
		public const int LargeSizeResourceIndex = 2;

		readonly FeatureOfferBenefitBox.Factory _benefitBoxFactory;
		readonly ICurrencyFormatter _currencyFormatter;
		readonly ICommandFactory _commandFactory;

		/// <summary>
		/// Holds whatever the benefit box factory returns; it stays null until SetBenefitBox runs
		/// and is released in Dispose.
		/// </summary>
		IDisposable _benefitBoxHolder;

		/// <summary>
		/// Each node field is assigned in InitializeComponents and is null before that runs.
		/// </summary>
		public ControlNode _option;
		public ButtonNode _buy_btn;
		public ButtonNode _buy_btnSb;
		public ControlNode _benefitBox;
		public ControlNode _textContainer;
		public ControlNode _containerBadges;
		public ControlNode _containerCoupon;
		public RasterizerNode _keyBenefitsContainer;
		public ButtonNode _btn_expandArrow;
		public ContainerNode _purchase;
		public RasterizerNode _extraBenefitsContainer;
		public ContainerNode _texts;
		public BitmapTextNode _txt_was;
		public MultilineBitmapTextNode _txt_now;
		public ContainerNode _setIcon;
		public SpriteNode _defaultIcon;
		public SpriteNode _gemsIcon;
		public ControlNode _saleBadge;
		public ControlNode _coupon;
		public BitmapTextNode _buy_btnTxt_price;
		public BitmapTextNode _buy_btnSbTxt_price;
		public BitmapTextNode _txtSeeLess;
		public BitmapTextNode _txtPurchaseBenefits;
		public BitmapTextNode _txt_was_was;
		public BitmapTextNode _txt_was_coins;
		public BitmapTextNode _txt_was_gems;
		public BitmapTextNode _txtMore;
		public BitmapTextNode _saleBadgeText;
		public BitmapTextNode _couponcoupon;
		public BitmapTextNode _text_coupon;
		public BitmapTextNode _applied;
		/// <summary>
		/// Built with FindAllById, so it holds every node with the id txtSeeMore under the expand
		/// arrow, not just one.
		/// </summary>
		public IReadOnlyCollection<BitmapTextNode> _btn_expandArrowtxtSeeMore;

		/// <summary>
		/// These return the texts already shown in the scene's template nodes;
		/// ShowCoinsBenefitDescription and ShowGemsBenefitDescription copy the same texts into
		/// _txt_was.
		/// </summary>
		public string TxtWasWasText => _txt_was_was.GetVisualText();
		public string TxtWasCoinsText => _txt_was_coins.GetVisualText();
		public string TxtWasGemsText => _txt_was_gems.GetVisualText();

		/// <summary>
		/// Both events start with an empty delegate, so they can be raised without a null check
		/// even when nobody has subscribed.
		/// </summary>
		public event Action Disposing = delegate { };

		/// <summary>
		/// Carries the OptionId of the option model passed to SetBuyButton.
		/// </summary>
		public event Action<int> BuyClickedWithOptionId = delegate { };

		public FeatureOfferDecoyOfferOptionView(
			ContainerNode rootNode,
			IHierarchicContentManager contentManager,
			FeatureOfferBenefitBox.Factory benefitBoxFactory,
			ICurrencyFormatter currencyFormatter,
			ICommandFactory commandFactory) : base(rootNode, contentManager)
		{
			_benefitBoxFactory = benefitBoxFactory;
			_currencyFormatter = currencyFormatter;
			_commandFactory = commandFactory;
		}

		/// <summary>
		/// The expand callback opens the benefit list, expands the text container and hides the
		/// badges. The shrink callback reverses all three, so the card layout follows the box
		/// state.
		/// </summary>
		public void SetBenefitBox(PaymentPageTemplateCardModel cardModel)
		{
			_benefitBoxHolder = _benefitBoxFactory(_benefitBox, cardModel, () => {
				BenefitBox_ExpandBenefits();
				TextContainer_Expand();
				ContainerBadges_Hide();
			}, () => {
				BenefitBox_ShrinkBenefits();
				TextContainer_Shrink();
				ContainerBadges_Show();
			});
		}

		public void SetFinalAmount(double amount)
		{
			// The number is written to the multiline text renderer with comma grouping from
			// ToCommaSeparatedString.
			_txt_now.TextRenderer.Text = amount.ToCommaSeparatedString();
		}

		public void HideFinalAmount()
		{
			// An empty string clears the final amount but leaves the node in place.
			_txt_now.TextRenderer.Text = string.Empty;
		}

		public void SetWasAmount(double amount)
		{
			// The struck-through amount is passed to _txt_was_was's GetFormattedText, so that
			// template node's text frames the number before it lands in _txt_was.
			_txt_was.TextRenderer.Text = _txt_was_was.GetFormattedText(amount.ToCommaSeparatedLineThroughStringWithFractional());
		}

		public void ShowCoinsBenefitDescription()
		{
			// This writes to the same _txt_was node as SetWasAmount and
			// ShowGemsBenefitDescription, so whichever of the three runs last decides what is
			// shown.
			_txt_was.TextRenderer.Text = _txt_was_coins.GetVisualText();
		}

		public void ShowGemsBenefitDescription()
		{
			_txt_was.TextRenderer.Text = _txt_was_gems.GetVisualText();
		}

		/// <summary>
		/// Only one sprite is hidden. For SkuId.Coins the gems icon goes, leaving the default icon;
		/// for any other sku the default icon goes, leaving the gems icon.
		/// </summary>
		public void ToggleDefaultIcon(SkuId mainBenefitSkuId)
		{
			if (mainBenefitSkuId == SkuId.Coins)
			{
				_gemsIcon.Hidden = true;
				return;
			}

			_defaultIcon.Hidden = true;
		}

		public void SetSaleBadgePercentage(double percentage)
		{
			_saleBadgeText.TextLineRenderer.Text = percentage.ToCommaSeparatedString();
		}

		public void ShowSaleBadge(FeatureOfferOptionSaleBadgeSize size)
		{
			// A size outside Small, Medium and Large posts no event, so the badge keeps its
			// current state.
			switch (size)
			{
				case FeatureOfferOptionSaleBadgeSize.Small:
					SaleBadge_Small();
					break;
				case FeatureOfferOptionSaleBadgeSize.Medium:
					SaleBadge_Medium();
					break;
				case FeatureOfferOptionSaleBadgeSize.Large:
					SaleBadge_Large();
					break;
			}
		}

		public void SetCouponBadgePercentage(double percentage)
		{
			_text_coupon.TextRenderer.Text = percentage.ToCommaSeparatedString();
		}

		/// <summary>
		/// The idleCoupon state is used when the percentage set by SetCouponBadgePercentage should
		/// be visible.
		/// </summary>
		public void ShowCouponBadgeWithPercentage()
		{
			Coupon_IdleCoupon();
		}

		/// <summary>
		/// The idleCouponApplied state is used when the badge shows without the percentage.
		/// </summary>
		public void ShowCouponBadgeWithoutPercentage()
		{
			Coupon_IdleCouponApplied();
		}

		public void SetBuyButton(PaymentPageTemplateOptionModel optionModel)
		{
			// The option model's flag picks one of the two buy buttons. Visible and Hidden are
			// both set on each button so that exactly one of them shows.
			_buy_btnSb.Visible = optionModel.CanBePurchaseWithSlotoBucks;
			_buy_btnSb.Hidden = !optionModel.CanBePurchaseWithSlotoBucks;
			
			_buy_btn.Visible = !optionModel.CanBePurchaseWithSlotoBucks;
			_buy_btn.Hidden = optionModel.CanBePurchaseWithSlotoBucks;

			// Two separate checks follow: the CurrencyId check decides the "#" suffix and hides
			// the benefit box, while the flag above decides which button gets the price and the
			// handler.
			var formattedPrice = _currencyFormatter.FormatCostWithSign(optionModel);
			if (optionModel.CurrencyId == CurrencyId.SlotoBucks)
			{
				formattedPrice += "#";
				_benefitBox.Hidden = true;
			}

			// The scale command gets the option model and the icon container, so the icon can be
			// sized for the option's main benefit.
			_commandFactory.Get<ScaleByMainBenefitCommand>().Execute(optionModel, _setIcon);

			if (optionModel.CanBePurchaseWithSlotoBucks)
			{
				// Handlers are added with +=, so each call to SetBuyButton adds one more
				// subscription to the chosen button. The option id is captured when the call is
				// made.
				_buy_btnSb.Clicked += () => BuyClickedWithOptionId(optionModel.OptionId);
				_buy_btnSbTxt_price.TextRenderer.Text = formattedPrice;
				return;
			}

			// This path covers the ordinary buy button when the flag is false.
			_buy_btnTxt_price.TextRenderer.Text = formattedPrice;
			_buy_btn.Clicked += () => BuyClickedWithOptionId(optionModel.OptionId);
		}

		public void SetIconWebImage(Stream stream)
		{
			// Both sprite icons are hidden first, so only the streamed image shows.
			HideCoinsIcon();
			HideGemsIcon();
			var imageNode = new ImageStreamNode(Game);
			imageNode.SetStream(stream);
			// All children of _setIcon are removed before the new image is added, so repeated
			// calls leave a single image node.
			_setIcon.RemoveAllChildren();
			_setIcon.AddChild(imageNode);
		}

		void HideCoinsIcon()
		{
			_defaultIcon.Hidden = true;
		}

		void HideGemsIcon()
		{
			_gemsIcon.Hidden = true;
		}

		protected override void Dispose(bool disposing)
		{
			// Managed cleanup runs only when disposing is true. Subscribers are notified before
			// base.Dispose, while the view has not yet been torn down.
			if (disposing)
			{
				_benefitBoxHolder.DisposeIfNotNull();
				Disposing();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Each wrapper posts one event name to a node's state machine; the string has to match a
		/// transition defined in the scene file.
		/// </summary>
		public void Buy_btn_NoSoundHover() => _buy_btn.PostStateMachineEvent("noSoundHover");
		public void Buy_btn_YesSoundHover() => _buy_btn.PostStateMachineEvent("yesSoundHover");
		public void Buy_btn_Up() => _buy_btn.PostStateMachineEvent("up");
		public void Buy_btn_Dis() => _buy_btn.PostStateMachineEvent("dis");
		public void Buy_btnSb_NoSoundHover() => _buy_btnSb.PostStateMachineEvent("noSoundHover");
		public void Buy_btnSb_YesSoundHover() => _buy_btnSb.PostStateMachineEvent("yesSoundHover");
		public void Buy_btnSb_Up() => _buy_btnSb.PostStateMachineEvent("up");
		public void Buy_btnSb_Dis() => _buy_btnSb.PostStateMachineEvent("dis");
		public void BenefitBox_KeyBenefitsOnly() => _benefitBox.PostStateMachineEvent("keyBenefitsOnly");
		public void BenefitBox_ExpandBenefits() => _benefitBox.PostStateMachineEvent("expandBenefits");
		public void BenefitBox_ShrinkBenefits() => _benefitBox.PostStateMachineEvent("shrinkBenefits");
		public void Btn_expandArrow_NoSoundHover() => _btn_expandArrow.PostStateMachineEvent("noSoundHover");
		public void Btn_expandArrow_YesSoundHover() => _btn_expandArrow.PostStateMachineEvent("yesSoundHover");
		public void Btn_expandArrow_Up() => _btn_expandArrow.PostStateMachineEvent("up");
		public void Btn_expandArrow_Expand() => _btn_expandArrow.PostStateMachineEvent("expand");
		public void Btn_expandArrow_Up1() => _btn_expandArrow.PostStateMachineEvent("up1");
		public void Btn_expandArrow_Shrink() => _btn_expandArrow.PostStateMachineEvent("shrink");
		public void TextContainer_Static() => _textContainer.PostStateMachineEvent("static");
		public void TextContainer_Expand() => _textContainer.PostStateMachineEvent("expand");
		public void TextContainer_Shrink() => _textContainer.PostStateMachineEvent("shrink");
		public void ContainerBadges_Static() => _containerBadges.PostStateMachineEvent("static");
		public void ContainerBadges_Hide() => _containerBadges.PostStateMachineEvent("hide");
		public void ContainerBadges_Show() => _containerBadges.PostStateMachineEvent("show");
		public void SaleBadge_Default() => _saleBadge.PostStateMachineEvent("default");
		public void SaleBadge_Small() => _saleBadge.PostStateMachineEvent("small");
		public void SaleBadge_Medium() => _saleBadge.PostStateMachineEvent("medium");
		public void SaleBadge_Large() => _saleBadge.PostStateMachineEvent("large");
		public void ContainerCoupon_Static() => _containerCoupon.PostStateMachineEvent("static");
		public void ContainerCoupon_Hide() => _containerCoupon.PostStateMachineEvent("hide");
		public void ContainerCoupon_Show() => _containerCoupon.PostStateMachineEvent("show");
		public void Coupon_Default() => _coupon.PostStateMachineEvent("default");
		public void Coupon_IdleCoupon() => _coupon.PostStateMachineEvent("idleCoupon");
		public void Coupon_IdleCouponApplied() => _coupon.PostStateMachineEvent("idleCouponApplied");

		/// <summary>
		/// Nodes are looked up through their parents: first option from the scene object, then its
		/// children, then theirs. A parent field must be assigned before any lookup that uses it,
		/// so this order of lines matters.
		/// </summary>
		protected override void InitializeComponents()
		{
			_option = _sceneObject.FindById<ControlNode>("option");
			_buy_btn = _option.FindById<ButtonNode>("buy_btn");
			_buy_btnSb = _option.FindById<ButtonNode>("buy_btnSb");
			_benefitBox = _option.FindById<ControlNode>("benefitBox");
			_textContainer = _option.FindById<ControlNode>("textContainer");
			_containerBadges = _option.FindById<ControlNode>("ContainerBadges");
			_containerCoupon = _option.FindById<ControlNode>("ContainerCoupon");
			_keyBenefitsContainer = _benefitBox.FindById<RasterizerNode>("keyBenefitsContainer");
			_btn_expandArrow = _benefitBox.FindById<ButtonNode>("btn_expandArrow");
			_purchase = _benefitBox.FindById<ContainerNode>("purchase");
			_extraBenefitsContainer = _benefitBox.FindById<RasterizerNode>("extraBenefitsContainer");
			_texts = _textContainer.FindById<ContainerNode>("texts");
			_txt_was = _textContainer.FindById<BitmapTextNode>("txt_was");
			_txt_now = _textContainer.FindById<MultilineBitmapTextNode>("txt_now");
			_setIcon = _textContainer.FindById<ContainerNode>("setIcon");
			_defaultIcon = _textContainer.FindById<SpriteNode>("defaultIcon");
			_gemsIcon = _textContainer.FindById<SpriteNode>("gemsIcon");
			_saleBadge = _containerBadges.FindById<ControlNode>("saleBadge");
			_coupon = _containerCoupon.FindById<ControlNode>("Coupon");
			_buy_btnTxt_price = _buy_btn.FindById<BitmapTextNode>("Txt_price");
			_buy_btnSbTxt_price = _buy_btnSb.FindById<BitmapTextNode>("Txt_price");
			_txtSeeLess = _btn_expandArrow.FindById<BitmapTextNode>("txtSeeLess");
			_txtPurchaseBenefits = _purchase.FindById<BitmapTextNode>("txtPurchaseBenefits");
			_txt_was_was = _texts.FindById<BitmapTextNode>("txt_was_was");
			_txt_was_coins = _texts.FindById<BitmapTextNode>("txt_was_coins");
			_txt_was_gems = _texts.FindById<BitmapTextNode>("txt_was_gems");
			_txtMore = _saleBadge.FindById<BitmapTextNode>("txtMore");
			_saleBadgeText = _saleBadge.FindById<BitmapTextNode>("saleBadgeText");
			_couponcoupon = _coupon.FindById<BitmapTextNode>("coupon");
			_text_coupon = _coupon.FindById<BitmapTextNode>("text_coupon");
			_applied = _coupon.FindById<BitmapTextNode>("applied");
			// The lookups are done before base.InitializeComponents is called.
			_btn_expandArrowtxtSeeMore = _btn_expandArrow.FindAllById<BitmapTextNode>("txtSeeMore");

			base.InitializeComponents();
		}
	}
}
