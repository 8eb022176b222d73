// Stand-in for the framework's web image node (SF.Common.UI.Controls.V3): a node showing the picture at its Url,
// loaded with the given loader.
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Network;

namespace SF.Common.UI.Controls.V3
{
    public class WebImageNode : AbstractNode
    {
        public WebImageNode(Game game, IWebImageLoader loader) : base(game)
        {
            Loader = loader;
        }

        /// <summary>A node that fits its picture to its parent's size, or keeps the picture's own size.</summary>
        public WebImageNode(Game game, IWebImageLoader loader, bool fitToParent) : this(game, loader)
        {
            FitToParent = fitToParent;
        }

        public IWebImageLoader Loader { get; }

        public string Url { get; set; }

        public bool FitToParent { get; }

        /// <summary>Whether the node keeps its picture when it leaves the scene before it is shown.</summary>
        public bool SuppressEarlyClean { get; set; }

        /// <summary>Whether a failed load keeps the picture shown before (only kept).</summary>
        public bool SetOnlySuccessfulResults { get; set; }

        /// <summary>Raised when a load ends: whether the picture was had.</summary>
        public event System.Action<bool> Loaded;

        /// <summary>The picture's size (none before a load; nothing is decoded here).</summary>
        public ImageTexture Texture { get; } = new ImageTexture();

        /// <summary>Fits the sprite to the node's bounds (nothing is drawn here).</summary>
        public void UpdateSpriteSize()
        {
        }

        /// <summary>The node that draws the picture (the sheet it holds once one was loaded).</summary>
        public Monosyne.Scene.V3.Widgets.SpriteReferenceNode SpriteReferenceNode { get; } = new Monosyne.Scene.V3.Widgets.SpriteReferenceNode();

        /// <summary>Shows the picture at the url (the loader fetches it) and tells whether it was had.</summary>
        public async void LoadImageAsync(string url)
        {
            Url = url;
            var loaded = false;
            if (Loader is WebImageLoader loader && !string.IsNullOrEmpty(url))
            {
                try
                {
                    using (var stream = await loader.LoadInQueue(url, System.Threading.CancellationToken.None))
                        loaded = stream != null;
                }
                catch (System.Exception)
                {
                    loaded = false;
                }
            }
            Loaded?.Invoke(loaded);
        }
    }

    /// <summary>The size of a web image's picture.</summary>
    public class ImageTexture
    {
        public int Width { get; set; }

        public int Height { get; set; }
    }
}
