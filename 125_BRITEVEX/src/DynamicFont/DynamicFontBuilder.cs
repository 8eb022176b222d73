/*
 * Applies downloaded bitmap fonts to text nodes. Load requests the remote asset for a font type's
 * tag and waits for it. Build, called afterwards, creates a font view for that type, copies its
 * glyph map into the target node and adds the view to the node's ownership. Both map a font type
 * through Tag, and GetFontView falls back to the Regular view in the same way, so the loaded asset
 * and the created view stay paired.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SF.Common.View;
using SF.Common.UI;
using BRITEVEX.DynamicFont.API;
using BRITEVEX.DynamicFont.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.RemoteResourcesExtensions.Assets.Logic;
using XLog;

namespace BRITEVEX.DynamicFont
{
    public class DynamicFontBuilder : IDynamicFontBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DynamicFontBuilder));
        private readonly SF.Common.View.IUIFactory _uiFactory;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        /// <summary>
        /// Load and Build look up a tag for each font type; a type missing from this map takes
        /// Regular's, as its view does.
        /// </summary>
        private readonly Dictionary<DynamicFontType, string> _tags = new Dictionary<DynamicFontType, string>
        {
            {DynamicFontType.NotoSansRegular, DynamicFontConstants.NotoSansRegularFontAssetTag},
            {DynamicFontType.NotoSansBold, DynamicFontConstants.NotoSansBoldFontAssetTag}
        };

        public DynamicFontBuilder(SF.Common.View.IUIFactory uiFactory, IRemoteAssetsHandler remoteAssetsHandler)
        {
            _uiFactory = uiFactory;
            _remoteAssetsHandler = remoteAssetsHandler;
        }

        public async Task<bool> Load(DynamicFontType fontType, CancellationToken token)
        {
            // The handler's result is returned unchanged after logging, and the token is forwarded
            // to the handler's wait.
            var useBakedFont = await _remoteAssetsHandler.RequestAndWait(Tag(fontType), token);
            Log.Info($"Is assets loaded: {useBakedFont}");

            return useBakedFont;
        }

        public void Build(AbstractTextRendererNode textNode, DynamicFontType fontType)
        {
            if (textNode == null)
            {
                Log.Info("Can't apply glyphs, text node is null");
                return;
            }
            // Build does not load anything itself. Unless the asset for this tag is available, it
            // logs and leaves the node's glyph map as it was.
            if (!_remoteAssetsHandler.IsAssetsAvailable(Tag(fontType)))
            {
                Log.Info("Can't apply glyphs, font asset was not loaded");
                return;
            }

            // Each call creates a new view, so BuildMany over n nodes creates n views, each added
            // to the ownership of its own node.
            var fontView = GetFontView(fontType);
            if (fontView != null)
            {
                // The node takes the view's glyph map. The cast to UIControlV3 holds for both font
                // views, which derive from it.
                textNode.TextRenderer.GlyphMap = fontView.TextNode.TextRenderer.GlyphMap;
                textNode.AddOwnership((UIControlV3) fontView);
            }
        }

        public void BuildMany(AbstractTextRendererNode[] textNodes, DynamicFontType fontType)
        {
            // Null entries are logged and skipped by Build, but a null array throws on
            // enumeration.
            foreach (var node in textNodes)
            {
                Build(node, fontType);
            }
        }

        private string Tag(DynamicFontType type) =>
            _tags.TryGetValue(type, out var tag) ? tag : _tags[DynamicFontType.NotoSansRegular];

        /// <summary>
        /// Unknown types get the Regular view, matching Tag's fallback to the Regular tag.
        /// </summary>
        private IDynamicFontView GetFontView(DynamicFontType type)
        {
            switch (type)
            {
                case DynamicFontType.NotoSansRegular:
                    return _uiFactory.CreateAndInitialize<NotoSansRegularFontView>();
                case DynamicFontType.NotoSansBold:
                    return _uiFactory.CreateAndInitialize<NotoSansBoldFontView>();
                default:
                    return _uiFactory.CreateAndInitialize<NotoSansRegularFontView>();
            }
        }
    }
}
