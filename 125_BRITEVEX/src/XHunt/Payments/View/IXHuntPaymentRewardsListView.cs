/*
 * Exposes the container that hosts the rewards list and a Monosyne IFramePulse.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.XHunt.Payments.View
{
public interface IXHuntPaymentRewardsListView
{
ContainerNode RewardsPlaceholder { get; }
Monosyne.IFramePulse FramePulse { get;}
}
}
