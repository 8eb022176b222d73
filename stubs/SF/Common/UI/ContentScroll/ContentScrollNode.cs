// Stand-in for the framework's content scroll node (SF.Common.UI.ContentScroll.ContentScrollNode): a scrolled content
// of items, each shown in the view its binding makes for the item's data, placed where the item lies; a new set of items
// replaces the views of the old. There is no dragging here: ScrollTo moves the content through its scroll-to behaviour.
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace SF.Common.UI.ContentScroll
{
    public class ContentScrollNode : WidgetNode
    {
        private readonly IContentScrollBinding _binding;
        private readonly List<IContentScrollElement> _elements = new List<IContentScrollElement>();

        public ContentScrollNode(Game game, IContentScrollBinding binding) : base(game)
        {
            _binding = binding;
        }

        public IFramePulse FramePulse => Game?.FramePulse;

        public Size ViewportSize { get; set; }

        public Size ContentSize { get; set; }

        /// <summary>How far the content is scrolled.</summary>
        public Vector2D ContentOffset { get; private set; }

        public ScrollBehavior ScrollBehaviour { get; set; } = new ScrollBehavior();

        public InterpolateScrollToBehavior ScrollToBehaviour { get; set; } = new InterpolateScrollToBehavior();

        /// <summary>Shows the items, each in its bound view at its place, in place of those shown before.</summary>
        public void SetData(IContentScrollData[] items)
        {
            foreach (var element in _elements)
            {
                RemoveChild(element.ViewItem);
                (element as IDisposable)?.Dispose();
            }
            _elements.Clear();
            foreach (var item in items)
            {
                var element = _binding.CreateView(item.Data);
                if (element == null)
                    continue;
                element.ViewItem.TransformModel.Position = new Vector2D(item.X, item.Y);
                AddChild(element.ViewItem);
                _elements.Add(element);
            }
        }

        /// <summary>Adds a node to the content as it is (a background under the items).</summary>
        public void AddContent(AbstractNode node) => AddChild(node);

        public void ScrollTo(Vector2D offset)
        {
            ContentOffset = offset;
            ScrollToBehaviour.Play(offset, (ScrollToBehaviour as Behaviors.HorizontalScrollToBehavior)?.FramePulse ?? FramePulse);
        }
    }
}
