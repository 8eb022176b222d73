/*
 * Two-step trigger scroll setup: CreateBinding with a cache count, then Build places that binding
 * into a container as a TableNode, with no column count given.
 */
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.XHunt.Triggers.View.Utils
{
public interface IXHuntTriggersScrollBuilder
{
DataViewBinding CreateBinding(int cacheCount);

TableNode Build(ContainerNode container, DataViewBinding binding);
}
}
