/*
 * Presents the payment page facelift popup. The constructor wires the close and info buttons,
 * sizes and attaches the title image, hides the stamp card area and listens for the view's
 * entering-finished event. InitScroll must run before InitOptionsData or SetupScroll, because
 * CardsScroll is null until the factory builds it. Buy, benefits, close, info and
 * entering-finished signals are relayed out through the presenter's own events. The presenter also
 * serves as the provider of coupon, booster and loyalty data the scroll asks for. OnViewDispose
 * undoes the subscriptions and clears the containers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Monosyne;
using SF.Common;
using SF.Common.Model;
using SF.Common.Network;
using SF.Common.Screen;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.View;
using BRITEVEX.Boosters.API.Model.Boosters;
using BRITEVEX.PaymentPageFacelift.Enum;
using BRITEVEX.PaymentPageFacelift.Presenter.Contracts;
using BRITEVEX.PaymentPageFacelift.View;
using BRITEVEX.PaymentPageFacelift.View.Scroll;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.StampCards.Api;
using BRITEVEX.Trs.API.Contracts.UI;
using BRITEVEX.Trs.API.Model.Loyalty;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.View;
using Monosyne.Components;
using Monosyne.Events.Filters;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Tools;
using Monosyne.Utils;

namespace BRITEVEX.PaymentPageFacelift.Presenter
{
	public class PaymentPageFaceliftPopupPresenter : PresenterBase<IPaymentPageFaceliftPopup>, IPaymentPageFaceliftTrsView, IPaymentPageStoreBonus,
		IPaymentPageStampCards, IPaymentPageFaceliftShouldApplyCouponInfoProvider, IPaymentPageFaceliftActiveBoostersHolder, IPaymentPageFaceliftTutorialProvider
	{
		/// <summary>
		/// Cached state: _activeBoosters stays null until WithActiveBoosters is called;
		/// _stickyAreaOffsetCache is 0 until SetupScroll runs.
		/// </summary>
		private readonly IRewardsCustomizer _rewardsCustomizer;
		private readonly ScreenSettings _screenSettings;
		private readonly WebImageNode _imageTitle;
		private readonly EventFilterByEventName _enteringAnimationFinishedEventFilter;
		private readonly UIFactory _uiFactory;
		private readonly IPaymentPageSkinProvider _paymentPageSkinProvider;
		private BoosterBase[] _activeBoosters;
		private bool _isLoyalityAvailable;
		private bool _isNeedToShowPromocodeAnim;
		private int _stickyAreaOffsetCache;

		/// <summary>
		/// Each event starts with an empty delegate, so it can be raised without a null check.
		/// </summary>
		public event Action<PaymentPageTemplateCardModel, PaymentPageTemplateOptionModel, PaymentPageTemplateCardHolderModel> BuyClicked = delegate { };
		public event Action EnteringAnimationFinished = delegate { };
		public event Action InfoClicked = delegate { };
		public event Action CloseClicked = delegate { };
		public event Action<PaymentPageTemplateCardModel, PaymentPageTemplateCardHolderModel> BenefitsOpened = delegate { };
		public event Action CouponAppliedAnimationStarted = delegate { };

		public PaymentPageFaceliftPopupPresenter(
			PresenterParameters parameters,
			IRewardsCustomizer rewardsCustomizer,
			ScreenSettings screenSettings,
			UIFactory uiFactory,
			WebImageLoader webImageLoader,
			IPaymentPageSkinProvider paymentPageSkinProvider) : base(parameters)
		{
			_rewardsCustomizer = rewardsCustomizer;
			_screenSettings = screenSettings;
			_uiFactory = uiFactory;
			_paymentPageSkinProvider = paymentPageSkinProvider;

			View.XButton.Clicked += OnCloseClicked;
			View.InfoButton.Clicked += OnInfoButtonClicked;
			View.LeftArrow.Visible = View.RightArrow.Visible = false;

			InitPlaceholderSize();
			// The stamp card area stays hidden until AddStampCard puts a view in it.
			View.StampItContainer.Hidden = true;

			_imageTitle = new WebImageNode(View.GameProvider, webImageLoader);
			View.TitleImageContainer.AddChild(_imageTitle);

			// The filter calls OnEnteringAnimationFinished when the main node receives the view's
			// entering-finished event.
			_enteringAnimationFinishedEventFilter = new EventFilterByEventName(View.EnteringFinishedEvent, OnEnteringAnimationFinished);
			View.PaymentPageMain.EventFilters.Add(_enteringAnimationFinishedEventFilter);

			// Starts the store bonus in its collected state; AddStoreBonus later switches it to
			// active.
			View.StoreBonusCollected();
		}

		public virtual void InitScroll()
		{
			CardsScroll = CardsScrollFactory(_uiFactory, _screenSettings);
			if (CardsScroll.TableNode.TransformModel != null)
				CardsScroll.TableNode.TransformModel.PositionX = CardsScroll.TableNode.TransformModel.PositionX;
			// Touch is disabled while the scroll's entering animation runs and enabled when it
			// ends.
			CardsScroll.BuyClicked += OnBuyClicked;
			CardsScroll.EnteringAnimationStart += DisableTouch;
			CardsScroll.EnteringAnimationFinish += EnableTouch;

			CardsScroll.BenefitsOpened += (card, holder) =>
			{
				BenefitsOpened(card, holder);
			};
		}

		public IContentViewWithResult<Unit, AbstractNode> PopupContent => View.PopupContent;
		protected PaymentPageFaceliftCardsScroll CardsScroll;
		
		public void WithPromocodeAnimation()
		{
			_isNeedToShowPromocodeAnim = true;
		}

		public void WithActiveBoosters(BoosterBase[] activeBoosters)
		{
			_activeBoosters = activeBoosters;
		}

		public void InitOptionsData(PaymentPageTemplateModel pageModel, PaymentPageFaceliftEnteringScrollTarget enteringScrollTarget)
		{
			// Pages with no card holders skip the scroll setup entirely.
			if (pageModel.CardHolders.Length != 0)
			{
				CardsScroll.InitOptionsData(pageModel, enteringScrollTarget);
			}
		}

		public void AddStoreBonus(AbstractNode node)
		{
			View.StoreBonusActive();
			View.StoreBonusContainer.AddChild(node);
		}

		public void AddCoinsAnim(AbstractNode node)
		{
			// Shifts the node left by the landscape system's X origin before adding it; with X =
			// 40, a node at 500 ends up at 460.
			node.TransformModel.PositionX -= _screenSettings.LandscapeCoordinateSystem.X;
			ViewContainer.AddChild(node);
		}

		public void SetTitleImageStream(Stream dynamicTitleStream)
		{
			_imageTitle.Stream = dynamicTitleStream;
			_imageTitle.SpriteReferenceNode.NormalSpriteRenderer.StretchMode = StretchMode.Fill;
			_imageTitle.SpriteReferenceNode.NormalSpriteRenderer.HorizontalAlignment = HAlignment.Center;
		}

		/// <summary>
		/// Does no animation and completes at once.
		/// </summary>
		public System.Threading.Tasks.Task AnimateGetMoreBtn()
		{
			return System.Threading.Tasks.Task.FromResult(Unit.Nothing);
		}

		public void SetLoyaltyAvailability(bool isAvailable)
		{
			// Must be called before SetLoyaltyStatus, since the flag is false by default and
			// decides which status the icon gets.
			_isLoyalityAvailable = isAvailable;
			View.TrsTextFirstLine.Hidden = !isAvailable;
		}

		public void SetLoyaltyStatus(LoyaltyStatus loyaltyStatus)
		{
			View.SetTrsFirstLineText(loyaltyStatus);
			// When loyalty is unavailable the icon is customized with the default status, while
			// the text still gets the real status.
			_rewardsCustomizer.Customize(View.TrsIcon, _isLoyalityAvailable ? loyaltyStatus : default(LoyaltyStatus));
		}

		public void SetUserLevel(int userLevel)
		{
			View.SetUserLevelText(userLevel.ToCommaSeparatedString());
		}

		public void AddStampCard(AbstractNode stampCardView)
		{
			View.StampItContainer.RemoveAllChildren();
			View.StampItContainer.AddChild(stampCardView);
			View.StampItContainer.Hidden = false;
		}

		public bool ShouldShowCouponAnimation()
		{
			return _isNeedToShowPromocodeAnim;
		}

		public BoosterBase GetActiveBoosterById(SkuId skuId)
		{
			// Returns null when no boosters were set or the array is empty; otherwise it returns
			// the first booster whose Type matches skuId, or null if none does.
			return _activeBoosters.IsNullOrEmpty() ? null : _activeBoosters.FirstOrDefault(booster => booster.Type == skuId);
		}

		/// <summary>
		/// Caches the offset so OnEnteringAnimationFinished can apply the same sizing again after
		/// the view has entered.
		/// </summary>
		public void SetupScroll(StickyAreaOffsetType offsetType)
		{
			var offset = View.GetStickyAreaOffset(offsetType);
			_stickyAreaOffsetCache = offset;
			SetScrollSize(offset);
		}

		private void SetScrollSize(int offset)
		{
			// PositionX is reset to 0 first, so it ends up equal to offset rather than growing;
			// ContentOffset, by contrast, is added to, so each call shifts it by offset again.
			CardsScroll.TableNode.TransformModel.PositionX = 0f;
			CardsScroll.TableNode.TransformModel.PositionX = CardsScroll.TableNode.TransformModel.PositionX + offset;
			CardsScroll.SetupScrollSizes(View.ItemsContainer, offset);
			CardsScroll.TableNode.ContentOffset += new Vector2D(offset, 0);
		}

		public void HideInfoButton()
		{
			View.InfoButton.Visible = false;
		}

		/// <summary>
		/// Use this method to override Customizable Cards Scroll factory.
		/// </summary>
		/// <param name="uiFactory">Instance of UIFactory, necessary to create scroll</param>
		/// <param name="screenSettings">Instance of ScreenSettings, necessary to create scroll</param>
		protected virtual PaymentPageFaceliftCardsScroll CardsScrollFactory(UIFactory uiFactory, ScreenSettings screenSettings)
		{
			return new PaymentPageFaceliftCardsScroll(View.ItemsContainer, uiFactory, screenSettings, this, this, _paymentPageSkinProvider);
		}

		protected override void OnViewDispose()
		{
			if (_enteringAnimationFinishedEventFilter != null)
				View.PaymentPageMain.EventFilters.Remove(_enteringAnimationFinishedEventFilter);
			if (CardsScroll != null)
			{
				CardsScroll.BuyClicked -= OnBuyClicked;
				CardsScroll.EnteringAnimationStart -= DisableTouch;
				CardsScroll.EnteringAnimationFinish -= EnableTouch;
			}
			View.StoreBonusContainer.RemoveAllChildren();
			View.StampItContainer.RemoveAllChildren();
			View.XButton.Clicked -= OnCloseClicked;
			View.InfoButton.Clicked -= OnInfoButtonClicked;
			_imageTitle.DisposeIfNotNull();

			base.OnViewDispose();
		}

		/// <summary>
		/// The contains check keeps the shared filter from being added twice when start events
		/// repeat.
		/// </summary>
		protected void DisableTouch()
		{
			// TouchDisableFilter is one static instance shared by all presenters, blocking every
			// TouchEvent while it is in the list.
			if (!View.ViewEventFilters.Contains(TouchDisableFilter))
				View.ViewEventFilters.Add(TouchDisableFilter);
		}

		protected void EnableTouch()
		{
			View.ViewEventFilters.Remove(TouchDisableFilter);
		}

		private void OnCloseClicked()
		{
			CloseClicked();
			// Listeners are told first, then the popup closes.
			View.ClosePopup();
		}

		private void OnInfoButtonClicked()
		{
			InfoClicked();
		}

		/// <summary>
		/// Sizes the title image from the landscape coordinate system: height is X plus the title
		/// offset and width is the full width minus twice the offset; with width 1280, X 40 and
		/// offset 60 this gives 1160 by 100.
		/// </summary>
		private void InitPlaceholderSize()
		{
			var width = _screenSettings.LandscapeCoordinateSystem.Width;
			var offset = _screenSettings.LandscapeCoordinateSystem.X;
			var titleOffset = View.GetTitleOffset();
			var height = offset + titleOffset;
			var titleWidth = (int) (width - titleOffset * 2f);
			View.SetTitleImageSize(titleWidth, height);
		}

		private static readonly DisablerEventFilter TouchDisableFilter = new DisablerEventFilter(typeof(TouchEvent));

		/// <summary>
		/// The coupon event fires at most once, because the flag is cleared, so
		/// ShouldShowCouponAnimation reports false afterwards; the cached scroll offset is applied
		/// again before listeners hear that entering finished.
		/// </summary>
		private void OnEnteringAnimationFinished()
		{
			if (_isNeedToShowPromocodeAnim)
			{
				CouponAppliedAnimationStarted();
				_isNeedToShowPromocodeAnim = false;
			}
			SetScrollSize(_stickyAreaOffsetCache);
			EnteringAnimationFinished();
		}

		private void OnBuyClicked(PaymentPageTemplateCardModel cardModel, PaymentPageTemplateOptionModel optionModel, PaymentPageTemplateCardHolderModel holder)
		{
			BuyClicked(cardModel, optionModel, holder);
		}
	}
}
