/*
 * Two-step scroll setup: CreateBinding makes a DataViewBinding with a cache count, then Build
 * places that binding into a container as a TableNode with the given column count.
 */
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System.Threading;

namespace BRITEVEX.XHunt.Payments.View.Scroll
{
public interface IXHuntPaymentRewardsScrollBuilder
{
/// <summary>
/// The token defaults to CancellationToken.None, so callers may omit it.
/// </summary>
DataViewBinding CreateBinding(int cacheCount, CancellationToken token = default(CancellationToken));

TableNode Build(ContainerNode container, DataViewBinding binding, int columnCount);
}
}
