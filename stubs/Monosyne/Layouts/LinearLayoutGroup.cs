// Stand-in for the Monosyne engine's linear layout logic (Monosyne.Layouts.LinearLayoutGroup): a layout group with the
// padding it keeps around its elements.
using System.Collections.Generic;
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

        private readonly List<ILayoutElement> _elements = new List<ILayoutElement>();

        /// <summary>The elements in their layout order.</summary>
        public IReadOnlyList<ILayoutElement> LayoutElements => _elements;

        /// <summary>Puts the element at the index of the layout order (123's album indications, by priority).</summary>
        public void InsertElement(int index, ILayoutElement element) => _elements.Insert(index, element);

        /// <summary>Takes the element out of the layout order.</summary>
        public void RemoveElement(ILayoutElement element) => _elements.Remove(element);
    }
}
