/*
 * A table node that blocks events on its content view while each event is dispatched through it,
 * then restores the earlier blocking flag.
 */
using System;
using Monosyne.Events;
using Monosyne.Scene.V3.Widgets;
using Monosyne.MVC;

namespace BRITEVEX.PaymentPageFacelift.View.Scroll
{
  [Obsolete("Remove after IRIS-1228 complete")]
  public class PaymentPageFaceliftCardsScrollNode : TableNode
  {
    public PaymentPageFaceliftCardsScrollNode(Monosyne.Game game, IDataViewBinding binding)
      : base(game, binding)
    {
    }

    public override void DispatchEvent(Event e)
    {
      var prev = ContentView.BlockEvents;
      ContentView.BlockEvents = true;
      base.DispatchEvent(e);
      // Restoring the saved value, rather than clearing it, keeps an outer block in place.
      ContentView.BlockEvents = prev;
    }
  }
}
