// Stand-in for the framework's background web image node (SF.Common.UI.Controls.V3): a node holding a popup's scene
// over a picture loaded from its Url (with the given loader) or given as a stream; LoadedAndReady tells whether the
// picture came (no picture is decoded or drawn here). With a close button, a tap on it raises CloseClick.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;

namespace SF.Common.UI.Controls.V3
{
    public class BackGroundWebImageNode : ContainerNode
    {
        private readonly IWebImageLoader _loader;
        private ButtonNode _closeButton;
        private string _url;
        private Stream _stream;

        public BackGroundWebImageNode(Game game, IWebImageLoader loader) : base(game)
        {
            _loader = loader;
        }

        public event Action<bool> LoadedAndReady = delegate { };

        public event Action CloseClick = delegate { };

        public bool CloseButtonVisible => _closeButton != null && _closeButton.Visible;

        public string Url
        {
            get => _url;
            set
            {
                _url = value;
                Load(value);
            }
        }

        public Stream Stream
        {
            get => _stream;
            set
            {
                _stream = value;
                LoadedAndReady(value != null);
            }
        }

        public BackGroundWebImageNode WithCloseButton(SF.Common.View.UIFactory uiFactory)
        {
            _closeButton = new ButtonNode(Game) { Id = "CloseBtn" };
            _closeButton.Clicked += () => CloseClick();
            AddChild(_closeButton);
            return this;
        }

        public void SetCloseButtonVisible(bool visible)
        {
            if (_closeButton != null)
                _closeButton.Visible = visible;
        }

        private async void Load(string url)
        {
            bool loaded;
            try
            {
                using (await _loader.Load(url, CancellationToken.None))
                {
                }
                loaded = true;
            }
            catch (Exception)
            {
                loaded = false;
            }
            LoadedAndReady(loaded);
        }
    }
}
