// Stand-in for the framework's parallax scroll node (SF.Common.View.ParallaxLayout): a node that shows its layout's
// layers (one sprite node an item, made by the node factory from the asset provider's sprites) behind the views of its
// source items (each item's view from the binding, in order), and scrolls them in its direction. Nothing is drawn
// here: the scroll only keeps its offset and progress.
using System.Collections;
using System.Collections.Generic;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Sprite;
using SF.Common.View.ParallaxLayout.Data;
using SF.Common.View.Sprite;

namespace SF.Common.View.ParallaxLayout
{
    /// <summary>Serves the layout's sprites by asset name.</summary>
    public interface IParallaxAssetProvider
    {
        SpriteFrameSheet GetSprite(string assetName);
        SpriteFrameSheet GetImage(string assetName);
    }

    public interface IParallaxLayoutNodeFactory
    {
        AbstractNode Create(Game game, ParallaxLayoutItemConfig item);
    }

    /// <summary>A sprite node an item, showing the provider's sprite of the item's asset.</summary>
    public class ParallaxLayoutNodeDefaultFactory : IParallaxLayoutNodeFactory
    {
        private readonly IParallaxAssetProvider _assetProvider;

        public ParallaxLayoutNodeDefaultFactory(IParallaxAssetProvider assetProvider)
        {
            _assetProvider = assetProvider;
        }

        public AbstractNode Create(Game game, ParallaxLayoutItemConfig item)
        {
            var node = new SpriteFrameSheetReferenceNode(game) { Id = item.AssetName };
            node.SetSpriteFrameSheet(_assetProvider.GetSprite(item.AssetName));
            return node;
        }
    }

    public class ParallaxNode : ContainerNode
    {
        private readonly DataViewBinding _binding;
        private readonly IParallaxLayoutNodeFactory _nodeFactory;
        private readonly ParallaxLayoutConfig _layoutConfig;
        private readonly ParallaxScrollDirection _direction;
        private readonly List<AbstractNode> _itemViews = new List<AbstractNode>();
        private IList _source;

        public ParallaxNode(Game game, Size viewportSize, IDataViewBinding binding, IParallaxLayoutNodeFactory nodeFactory,
            ParallaxLayoutConfig layoutConfig, ParallaxScrollDirection direction) : base(game)
        {
            ViewportSize = viewportSize;
            _binding = binding as DataViewBinding;
            _nodeFactory = nodeFactory;
            _layoutConfig = layoutConfig;
            _direction = direction;
        }

        public Size ViewportSize { get; }

        public Vector2D ContentOffset { get; private set; }

        /// <summary>How far the content is scrolled, from 0 (its start) to 1 (its end).</summary>
        public float Progress { get; set; }

        public bool IsHorizontalScroll =>
            _direction == ParallaxScrollDirection.LEFT_RIGHT || _direction == ParallaxScrollDirection.RIGHT_LEFT;

        public bool IsInvertScroll =>
            _direction == ParallaxScrollDirection.RIGHT_LEFT || _direction == ParallaxScrollDirection.BOTTOM_TOP;

        /// <summary>The items shown, one view each, in order; a new source gives the old views back to the binding.</summary>
        public IList Source
        {
            get => _source;
            set
            {
                foreach (var view in _itemViews)
                {
                    RemoveChild(view);
                    _binding?.ReleaseView(view);
                }
                _itemViews.Clear();
                _source = value;
                if (_source == null || _binding == null)
                    return;
                for (var i = 0; i < _source.Count; i++)
                {
                    var view = _binding.GetView(_source[i], i);
                    if (view == null)
                        continue;
                    _itemViews.Add(view);
                    AddChild(view);
                }
            }
        }

        /// <summary>Lays out the layers' sprite nodes.</summary>
        public void Initialize()
        {
            if (_layoutConfig?.Layers == null || _nodeFactory == null)
                return;
            foreach (var layer in _layoutConfig.Layers)
            foreach (var item in layer.Items)
            {
                var node = _nodeFactory.Create(Game, item);
                if (node != null)
                    AddChild(node);
            }
        }

        public void ScrollTo(Vector2D offset)
        {
            ContentOffset = offset;
        }
    }
}
