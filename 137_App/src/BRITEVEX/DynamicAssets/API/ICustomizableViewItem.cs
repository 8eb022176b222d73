// The program's own contract of a view that 125's DynamicAssetsCustomizationCommand customizes with downloaded assets.
using System.Collections.Generic;
using System.IO;

namespace BRITEVEX.DynamicAssets.API
{
    public interface ICustomizableViewItem
    {
        void HandleCustomGraphicAssets(Dictionary<string, Stream> assets);

        void HandleCustomTexts(Dictionary<string, string> texts);
    }
}
