/*
 * Shared logic for sent and received sticker rows. A subclass calls InitializeBaseLogic once its
 * nodes exist; that call records the row size, adds one web image node to the sticker holder, and
 * keeps the time label's renderer and the two relative-date texts. SetMessageTime and
 * SetStickerUrl then write to those, and do nothing if InitializeBaseLogic has not run.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using SF.Common.UI.ModelView.V3;
using System;

namespace BRITEVEX.Wall.Main.UI.Stickers
{
    public class WallStickerItemBase : ScrollItemNode, Contract.IWallStickerItem
    {
        private readonly WebImageLoader _webImageLoader;
        private WebImageCachedNode _imageNode;
        private ITextRenderer _dispatchTimeTxtRenderer;
        private string _dispatchTimeTxtYesterdayText;
        private string _dispatchTimeTxtDAgoText;

        public string DispatchTimeTxtDAgoText => _dispatchTimeTxtDAgoText;

        public string DispatchTimeTxtYesterdayText => _dispatchTimeTxtYesterdayText;

        public event Action Disposing = delegate { };

        protected WallStickerItemBase(AbstractNode node, IHierarchicContentManager contentManager, WebImageLoader webImageLoader)
           : base(node, contentManager)
        {
            _webImageLoader = webImageLoader;
        }


        #region Public Methods

        protected void InitializeBaseLogic(ControlNode stickerHolder, ITextRenderer dispatchTimeTxtRenderer, string dispatchTimeTxtDAgoText, string dispatchTimeTxtYesterdayText, Rectangle bounds)
        {
            // Recomputed on every call: for example, bounds of 320 by 96 give a ViewItemSize of
            // 320 by 96.
            ViewItemSize = new Size(bounds.Width, bounds.Height);

            // Because of the null checks, repeated calls keep the first image node and the first
            // renderer instead of adding a second child. Only the size and the two texts are
            // replaced.
            if (_imageNode == null)
            {
                _imageNode = new WebImageCachedNode(stickerHolder.Game, _webImageLoader, true);
                stickerHolder.AddChild(_imageNode);
            }

            if (_dispatchTimeTxtRenderer == null)
            {
                _dispatchTimeTxtRenderer = dispatchTimeTxtRenderer;
            }

            _dispatchTimeTxtDAgoText = dispatchTimeTxtDAgoText;
            _dispatchTimeTxtYesterdayText = dispatchTimeTxtYesterdayText;
        }

        public Size ViewItemSize { get; private set; }

        public void SetMessageTime(string messageTime)
        {
            if (_dispatchTimeTxtRenderer != null)
            {
                _dispatchTimeTxtRenderer.Text = messageTime;
            }
        }

        public void SetStickerUrl(string url)
        {
            _imageNode?.LoadAsync(url, nameof(WallStickerItemBase));
        }

        public override void Dispose()
        {
            // Listeners hear of disposal before the base tears the node down.
            Disposing();
            base.Dispose();
        }

        #endregion
    }
}
