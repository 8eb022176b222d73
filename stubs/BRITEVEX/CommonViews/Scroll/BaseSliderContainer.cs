// Stand-in for the framework's scroll bar track (BRITEVEX.CommonViews.Scroll.BaseSliderContainer): a control from its
// own scene that holds the thumb of a table's scroll bar; Initialize puts the thumb in the track.
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.Scroll
{
    public abstract class BaseSliderContainer : UIControlV3
    {
        protected BaseSliderContainer(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        /// <summary>The thumb.</summary>
        public BaseSlider Slider { get; private set; }

        /// <summary>The table whose scroll the bar shows.</summary>
        public TableNode Table { get; private set; }

        /// <summary>The size the bar was made for.</summary>
        public Size BarSize { get; private set; }

        internal void Bind(BaseSlider slider, TableNode table, Size barSize)
        {
            Slider = slider;
            Table = table;
            BarSize = barSize;
        }

        public void Initialize()
        {
            if (Slider != null && Slider.Parent == null)
                AddChild(Slider);
        }
    }
}
