/*
 * Builds the names of the board preview assets, numbered from 1.
 */
using System.Collections.Generic;

namespace BRITEVEX.Snakes
{
    public static class SnakesAssetsComposer
    {
        public const string BoardPreviewAssetPrefix = "boardPreview";

        public static string[] GetBoardPreviewAssets(int wedgesCount)
        {
            var boardPreviewAssets = new List<string>();

            // For wedgesCount 3 this gives boardPreview1, boardPreview2 and boardPreview3; zero or
            // a negative count gives an empty array.
            for (var i = 1; i <= wedgesCount; i++)
                boardPreviewAssets.Add(BoardPreviewAssetPrefix + i);

            return boardPreviewAssets.ToArray();
        }
    }
}
