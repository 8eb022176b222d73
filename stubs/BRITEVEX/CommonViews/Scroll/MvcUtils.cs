// Stand-in for the framework's view helpers (BRITEVEX.CommonViews.Scroll.MvcUtils): a scroll bar for a table, made of
// a track and a thumb control.
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3.Widgets;
using SF.Common.View;

namespace BRITEVEX.CommonViews.Scroll
{
    public static class MvcUtils
    {
        /// <summary>The track (TContainer) with its thumb (TSlider) for the table's scroll, sized to the bar; not yet initialized.</summary>
        public static TContainer CreateSliderForScroll<TContainer, TSlider>(this IUIFactory uiFactory, TableNode table, Size barSize,
            IContentManager contentManager)
            where TContainer : BaseSliderContainer where TSlider : BaseSlider
        {
            var container = uiFactory.CreateAndInitialize<TContainer>();
            container.Bind(uiFactory.CreateAndInitialize<TSlider>(), table, barSize);
            return container;
        }
    }
}
