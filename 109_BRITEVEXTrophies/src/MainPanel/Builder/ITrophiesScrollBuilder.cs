/*
 * Contract for the trophy panel scroll list. CreateBinding makes a DataViewBinding with a cache
 * count and optional item and wrapper callbacks. Build takes that binding and produces a TableNode
 * inside a container with the given column count, so a binding must exist before Build is called.
 */
using System;
using System.Threading;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Trophies.MainPanel.View;

namespace BRITEVEX.Trophies.MainPanel.Builder
{
    public interface ITrophiesScrollBuilder
    {
        DataViewBinding CreateBinding(
            int cacheCount,
            Action<TrophiesPanelView> onItemViewCreated = null,
            Action<TrophiesPanelView> onItemViewDestroying = null,
            Action<TrophiesPanelWrapperView> onWrapperCreated = null,
            CancellationToken token = default);

        TableNode Build(
            ContainerNode container,
            DataViewBinding binding,
            int columnsCount);
    }
}
