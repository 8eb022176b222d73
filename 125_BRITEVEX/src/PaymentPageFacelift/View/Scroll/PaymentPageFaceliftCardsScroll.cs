/*
 * Builds the horizontal table of payment cards, fills it with the page's card holders plus
 * separator markers, and plays an entering scroll once the data is set. The constructor creates
 * the data binding, then sizes and initializes the table node and attaches it to the container.
 * Only then does it create the entering animation, which reads TableNode and
 * GetBoosterSeparatorColumn from this object. Each card view comes from the current skin, and its
 * buy and benefits events are re-raised through this class's events, so listeners subscribe once
 * here instead of once per view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SF.Common.View;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using PaymentPageTemplate.API.Extensions;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using PaymentPageTemplate.View;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Model;
using SF.Common.Screen;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using BRITEVEX.PaymentPageFacelift.View.Option;
using XLog;

namespace BRITEVEX.PaymentPageFacelift.View.Scroll
{
  public class PaymentPageFaceliftCardsScroll : IPaymentPageFaceliftTableNodeProvider
  {
    public TableNode TableNode { get; private set; }

    public event Action<PaymentPageTemplateCardModel, PaymentPageTemplateOptionModel, PaymentPageTemplateCardHolderModel> BuyClicked = (a, b, c) => { };
    public event Action EnteringAnimationStart = () => {};
    public event Action EnteringAnimationFinish = () => {};
    public event Action<PaymentPageTemplateCardModel, PaymentPageTemplateCardHolderModel> BenefitsOpened = (a, b) => {};

    /// <summary>
    /// Cached after TableNode.Initialize(). It is cancelled whenever a card reports that its
    /// benefits list is scrolling, so the two scrolls do not move together.
    /// </summary>
    private readonly Monosyne.Scene.ScrollBehavior _cardsScrollBehaviour;
    private readonly UIFactory _uiFactory;
    private readonly ScreenSettings _screenSettings;
    private readonly IPaymentPageFaceliftShouldApplyCouponInfoProvider _couponInfoProvider;
    private readonly IPaymentPageFaceliftActiveBoostersHolder _activeBoostersHolder;
    private readonly IPaymentPageSkinProvider _paymentPageSkinProvider;

    private readonly PaymentPageFaceliftEnteringScrollAnimation _enteringScrollAnimation;

    public PaymentPageFaceliftCardsScroll(
      ContainerNode itemsContainer,
      UIFactory uiFactory,
      ScreenSettings screenSettings,
      IPaymentPageFaceliftShouldApplyCouponInfoProvider couponInfoProvider,
      IPaymentPageFaceliftActiveBoostersHolder activeBoostersHolder,
      IPaymentPageSkinProvider paymentPageSkinProvider)
    {
      _uiFactory = uiFactory;
      _screenSettings = screenSettings;
      _couponInfoProvider = couponInfoProvider;
      _activeBoostersHolder = activeBoostersHolder;
      _paymentPageSkinProvider = paymentPageSkinProvider;

      var cardBinding = CardBindingFactory();

      TableNode = new PaymentPageFaceliftCardsScrollNode(itemsContainer.Game, cardBinding);
      // Sizing runs before Initialize with no banner offset; SetupScrollSizes is public and can be
      // called again later with an offset.
      SetupScrollSizes(itemsContainer, 0);
      TableNode.DefaultColumnResizeMode = Monosyne.Scene.V3.Widgets.ResizeMode.Item;

      TableNode.Initialize();
      _cardsScrollBehaviour = TableNode.ScrollBehaviour;

      itemsContainer.AddChild(TableNode);

      // Must come after TableNode is assigned, because the animation's constructor captures
      // TableNode.
      _enteringScrollAnimation = new PaymentPageFaceliftEnteringScrollAnimation(this);
      _enteringScrollAnimation.EnteringAnimationStart += () => EnteringAnimationStart();
      _enteringScrollAnimation.EnteringAnimationFinish += () => EnteringAnimationFinish();
    }

    /// <summary>
    /// Cards go through CreateScrollItem, which reads the skin's Current on every call. The
    /// separator factory is bound to whichever Current skin exists when this binding is built.
    /// </summary>
    private PaymentPageFaceliftCardBinding<PaymentPageFaceliftScrollItem, PaymentPageFaceliftSeparatorItem> CardBindingFactory()
    {
      return new PaymentPageFaceliftCardBinding<PaymentPageFaceliftScrollItem, PaymentPageFaceliftSeparatorItem>(
        CreateScrollItem,
        _paymentPageSkinProvider.Current.CreateSeparatorItem);
    }

    public void SetupScrollSizes(ContainerNode scrollContainer, int bannerOffset)
    {
      var transform = scrollContainer.CalculateTransformModel();
      var topLeft = transform.InvertTransformVector(_screenSettings.LandscapeCoordinateSystem.GetLeftTop());
      var bottomRight = transform.InvertTransformVector(_screenSettings.LandscapeCoordinateSystem.GetRightBottom());

      // Both corners are mapped into the container's local space. For example, a right edge at X
      // 1000 with a banner offset of 200 gives a viewport width of 800, and the casts truncate any
      // fractions.
      TableNode.ViewportSize = new Monosyne.Size((int) bottomRight.X - bannerOffset, (int) bottomRight.Y);
      TableNode.TouchableArea = new Monosyne.Rectangle((int) topLeft.X,
                                                       0,
                                                       (int) (bottomRight.X - topLeft.X),
                                                       scrollContainer.BoundingRect.Height);
    }

    protected PaymentPageFaceliftScrollItem CreateScrollItem()
    {
      var scrollItem = ScrollItemFactory();
      scrollItem.InitSingleCardView();
      InitScrollItem(scrollItem);

      return scrollItem;
    }

    private void InitScrollItem(PaymentPageFaceliftScrollItem scrollItem)
    {
      scrollItem.WithCouponInfoProvider(_couponInfoProvider);
      scrollItem.WithActiveBoostersHolder(_activeBoostersHolder);
      // Forwarding through lambdas lets subscribers of this class receive events from every view,
      // including views the binding creates later.
      scrollItem.BuyClicked += (c, o, h) => BuyClicked(c, o, h);
      scrollItem.BenefitsScrolling += OnBenefitsScrolling;
      scrollItem.BenefitsOpened += (card, holder) => BenefitsOpened(card, holder);
    }

    private PaymentPageFaceliftScrollItem ScrollItemFactory()
    {
      var scrollItem = _paymentPageSkinProvider.Current.CreateCardItem()
                                               .WithPaymentPageKind(_paymentPageSkinProvider.Current.Type);

      return scrollItem;
    }

    public virtual void InitOptionsData(PaymentPageTemplateModel pageModel,
                                        PaymentPageFaceliftEnteringScrollTarget enteringScrollTarget)
    {
      var combinedModels = pageModel.CardHolders.Cast<object>().ToList();

      // Boosters are inserted before gems, and each insert looks up the holder's current index. So
      // holders A, B, C, with B first for boosters and C first for gems, become A, booster
      // separator, B, gems separator, C.
      AddSeparator(pageModel, combinedModels, SeparatorType.Boosters, benefit => benefit.IsBooster);
      AddSeparator(pageModel, combinedModels, SeparatorType.Gems, benefit => benefit.SkuId == SkuId.Purgems);

      // Items are laid out as columns of row 0, which GetBoosterSeparatorColumn and the entering
      // animation rely on.
      var newDataModel = new WrappedListModel<object>(combinedModels, combinedModels.Count);
      TableNode.DataModel = newDataModel;
      AddSpacing(combinedModels.Count);

      // Played last because it measures column positions in the data model just assigned.
      _enteringScrollAnimation.Play(pageModel, enteringScrollTarget);
    }

    public static void AddSeparator(
      PaymentPageTemplateModel pageModel,
      List<object> combinedModels,
      SeparatorType type,
      Func<PaymentPageTemplateBenefitModel, bool> predicate)
    {
      // Only the holder with the lowest PositionId whose main benefit matches gets a separator;
      // none is added if no holder matches.
      var separatorHolder = pageModel.GetCardHoldersWithMainBenefit(predicate).OrderBy(holder => holder.PositionId).FirstOrDefault();
      if (separatorHolder != null)
      {
        combinedModels.Insert(
          combinedModels.IndexOf(separatorHolder),
          new PaymentPageFaceliftSeparatorModelStub(type));
      }
    }

    private void AddSpacing(int columnsCount)
    {
      for (var i = 0; i < columnsCount; i++)
      {
        // Widens each column by one unit beyond the width the table already reports.
        TableNode.SetColumnWidth(i, TableNode.ColumnWidth(i) + 1);
      }
    }

    private void OnBenefitsScrolling()
    {
      _cardsScrollBehaviour.Cancel();
    }

    public int GetBoosterSeparatorColumn()
    {
      // Returns the first column holding a boosters separator, or -1 when InitOptionsData added
      // none.
      for (var i = 0; i < TableNode.DataModel.ColumnsCount; i++)
      {
        var separator = TableNode.DataModel.Data(0, i) as PaymentPageFaceliftSeparatorModelStub;
        if (separator != null && separator.SeparatorType == SeparatorType.Boosters)
        {
          return i;
        }
      }

      return -1;
    }
  }
}
