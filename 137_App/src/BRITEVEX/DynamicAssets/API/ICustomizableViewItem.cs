// The program's own contract of a view that 125's DynamicAssetsCustomizationCommand customizes with downloaded assets.
using System;
using System.Collections.Generic;
using System.IO;

namespace BRITEVEX.DynamicAssets.API
{
    public interface ICustomizableViewItem
    {
        /// <summary>The view's handlers of downloaded images, by asset name.</summary>
        Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => null;

        /// <summary>The view's handlers of downloaded texts, by asset name.</summary>
        Dictionary<string, Action<string>> CustomTextsAssetsHandlers => null;

        /// <summary>Hands each loaded image to the view's handler of its name.</summary>
        void HandleCustomGraphicAssets(Dictionary<string, Stream> assets)
        {
            foreach (var asset in assets)
            {
                if (CustomGraphicAssetsHandlers != null && CustomGraphicAssetsHandlers.TryGetValue(asset.Key, out var handler))
                    handler(asset.Value);
            }
        }

        /// <summary>Hands each loaded text to the view's handler of its name.</summary>
        void HandleCustomTexts(Dictionary<string, string> texts)
        {
            foreach (var text in texts)
            {
                if (CustomTextsAssetsHandlers != null && CustomTextsAssetsHandlers.TryGetValue(text.Key, out var handler))
                    handler(text.Value);
            }
        }
    }
}
