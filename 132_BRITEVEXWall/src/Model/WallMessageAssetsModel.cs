/*
 * A read-only lookup of text assets by name. Empty wraps an empty dictionary, and providers
 * compare against it by reference to detect failed asset preparation.
 */
using System.Collections.Generic;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API;
using XLog;

namespace BRITEVEX.Wall.Model {
  public class WallMessageAssetsModel {
    public static readonly WallMessageAssetsModel Empty = new WallMessageAssetsModel(new Dictionary<string, string>());
    private readonly Dictionary<string, string> _textAssets;

    public WallMessageAssetsModel(Dictionary<string, string> textAssets) {
      _textAssets = textAssets;
    }

    /// <summary>
    /// A name that is not in the dictionary yields string.Empty instead of throwing.
    /// </summary>
    public string GetText(string name) {
      return _textAssets.TryGetValue(name, out string textAsset) ? textAsset : string.Empty;
    }
  }
}
