/*
 * Payment screen view contract: it yields a Unit result over an AbstractNode, inherits the rewards
 * list members, raises BuyClicked, and takes price text, a background URL, a buy button sprite and
 * a header view.
 */
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Sprite;
using SF.Common.UI;
using BRITEVEX.XHunt.Arena.View;
using System;

namespace BRITEVEX.XHunt.Payments.View
{
public interface IXHuntPaymentView : IContentViewWithResult<Unit, AbstractNode>, IXHuntPaymentRewardsListView
{
event Action BuyClicked;

void SetPriceText(string txt);

void SetBackground(string url);

void SetBuyButtonBackground(SpriteFrameSheet frameSheet);

IXHuntArenaHeaderView HeaderView { get; }
}
}
