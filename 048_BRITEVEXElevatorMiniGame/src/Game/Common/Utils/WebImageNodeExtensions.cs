/*
 * Sets a WebImageNode's URL only when it changes, clearing the sprite frame reference first when
 * the new URL is blank.
 */
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.ElevatorMiniGame.Game.Common.Utils
{
    internal static class WebImageNodeExtensions
    {
        public static void SetImage(this WebImageNode webImageNode, string url)
        {
            if (webImageNode.Url == url)
                return;

            if (string.IsNullOrWhiteSpace(url))
                webImageNode.SetSpriteFrameSheetReference(null);

            webImageNode.Url = url;
        }
    }
}
