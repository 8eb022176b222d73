// Stand-in for the framework's web image node (SF.Common.UI.Controls.V3): a node showing the picture at its Url,
// loaded with the given loader when the Url is set, or given as a stream (no picture is decoded or drawn here), with the
// nodes drawn over it as its children; Loaded tells whether the picture's file came.
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Network;

namespace SF.Common.UI.Controls.V3
{
    public class WebImageNode : ContainerNode
    {
        private string _url;
        private Task<bool> _loading = Task.FromResult(false);

        public WebImageNode(Game game, IWebImageLoader loader) : base(game)
        {
            Loader = loader;
            SpriteReferenceNode = new SpriteReferenceNode(game);
        }

        /// <summary>A node that fits its picture to its parent's size, or keeps the picture's own size.</summary>
        public WebImageNode(Game game, IWebImageLoader loader, bool fitToParent) : this(game, loader)
        {
            FitToParent = fitToParent;
        }

        /// <summary>A node that keeps its own size when its picture is given as a stream (123's clan tutorial pages); an
        /// auto-laid-out node fits its holder (132's wall tournament logo).</summary>
        public WebImageNode(Game game, IWebImageLoader loader, bool fitToParent = false, bool preserveSizeOnStreamSet = false,
            bool isAutoLayout = false, bool editorMode = false)
            : this(game, loader, fitToParent || isAutoLayout)
        {
            PreserveSizeOnStreamSet = preserveSizeOnStreamSet;
        }

        /// <summary>Whether setting a stream keeps the node's size.</summary>
        public bool PreserveSizeOnStreamSet { get; }

        /// <summary>Raised when the picture set by Url has loaded (true) or could not be (false).</summary>
        public event Action<bool> Loaded;

        public IWebImageLoader Loader { get; }

        public string Url
        {
            get => _url;
            set
            {
                _url = value;
                _loading = Load(value);
            }
        }

        public bool FitToParent { get; }

        /// <summary>Whether the node keeps its picture when it leaves the scene before it is shown.</summary>
        public bool SuppressEarlyClean { get; set; }

        /// <summary>Whether a failed load keeps the picture shown before (only kept).</summary>
        public bool SetOnlySuccessfulResults { get; set; }

        /// <summary>The picture's size (none before a load; nothing is decoded here).</summary>
        public Monosyne.Graphics.Texture2D Texture { get; } = new Monosyne.Graphics.Texture2D(0, 0);

        /// <summary>How the picture is drawn (its blend state).</summary>
        public Monosyne.Graphics.RenderStates RenderStates { get; } = new Monosyne.Graphics.RenderStates();

        /// <summary>Fits the sprite to the node's bounds (nothing is drawn here).</summary>
        public void UpdateSpriteSize()
        {
        }

        /// <summary>The sheet the picture is drawn from; cleared (null), the node shows nothing.</summary>
        public object SpriteFrameSheetReference
        {
            get => SpriteReferenceNode.SpriteFrameSheetReference;
            set => SpriteReferenceNode.SpriteFrameSheetReference = value;
        }

        /// <summary>The picture's file, when it is given as a stream rather than by Url.</summary>
        public System.IO.Stream Stream { get; set; }

        /// <summary>The node that draws the picture (the sheet it holds once one was loaded).</summary>
        public SpriteReferenceNode SpriteReferenceNode { get; }

        /// <summary>Shows the picture at the url; the task tells whether it loaded.</summary>
        public Task<bool> LoadImageAsync(string url)
        {
            Url = url;
            return _loading;
        }

        private TimeSpan _httpTimeout = Timeout.InfiniteTimeSpan;

        /// <summary>A picture that does not come within the time is not loaded.</summary>
        public void SetHttpTimeout(TimeSpan timeout) => _httpTimeout = timeout;

        /// <summary>Shows the frames of the sheet instead of a web picture; none clears the picture shown.</summary>
        public void SetSpriteFrameSheetReference(Monosyne.Sprite.SpriteFrameSheet sheet)
        {
            _url = null;
            _loading = Task.FromResult(false);
        }

        private async Task<bool> Load(string url)
        {
            bool loaded;
            try
            {
                using (var timeout = new CancellationTokenSource(_httpTimeout))
                using (await Loader.Load(url, timeout.Token))
                {
                }
                loaded = true;
            }
            catch (Exception)
            {
                loaded = false;
            }
            Loaded?.Invoke(loaded);
            return loaded;
        }
    }
}
