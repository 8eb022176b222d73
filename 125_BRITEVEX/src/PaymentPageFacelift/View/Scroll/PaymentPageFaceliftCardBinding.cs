/*
 * Maps card-holder models to card views and separator stub models to separator views for a
 * scrolling table. It registers the factory that builds each view kind and asks to pre-cache four
 * cards and three separators.
 */
using System;
using SF.Common.UI.ModelView;
using PaymentPageTemplate.API.Model;
using Monosyne.MVC;
using Monosyne.MVC.Ext;

namespace BRITEVEX.PaymentPageFacelift.View.Scroll
{
  public class PaymentPageFaceliftCardBinding<TCard, TSeparator> : DataViewBindingEx
    where TCard : PaymentPageFaceliftScrollItem
    where TSeparator : PaymentPageFaceliftSeparatorItem
  {
    public PaymentPageFaceliftCardBinding(
      Func<TCard> cardFactory,
      Func<TSeparator> separatorFactory)
    {
      Bind <PaymentPageTemplateCardHolderModel, TCard>();
      Bind <PaymentPageFaceliftSeparatorModelStub, TSeparator>();

      RegisterViewFactory(cardFactory);
      RegisterViewFactory(separatorFactory);

      PreCacheItem<TCard>(4);
      PreCacheItem<TSeparator>(3);
    }

    protected override void SetDataInternal(IScrollItem so, Index index, object data, int role)
    {
      // The column index of the item replaces the incoming role value.
      base.SetDataInternal(so, index, data, index.Column);
    }
  }
}
