// Stand-in for the Monosyne engine's linear layout logic (Monosyne.Layouts.LinearLayoutGroup): a layout group with the
// padding it keeps around its elements.
using Monosyne.Scene.V3;

namespace Monosyne.Layouts
{
    public class LinearLayoutGroup : AbstractLayoutGroup
    {
        public LinearLayoutGroup(AbstractNode node) : base(node)
        {
        }

        /// <summary>The space left and right of the elements (its Width).</summary>
        public Size HorizontalPadding { get; set; }

        /// <summary>The space above and below the elements (its Height).</summary>
        public Size VerticalPadding { get; set; }
    }
}
