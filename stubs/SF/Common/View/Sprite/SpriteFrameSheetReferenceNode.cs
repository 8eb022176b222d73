// Stand-in for the framework's sprite sheet node (SF.Common.View.Sprite.SpriteFrameSheetReferenceNode): a node that shows
// a sprite sheet (it keeps the sheet set on it; nothing is drawn here).
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Sprite;

namespace SF.Common.View.Sprite
{
    public class SpriteFrameSheetReferenceNode : ContainerNode
    {
        public SpriteFrameSheetReferenceNode(Game game) : base(game)
        {
        }

        public SpriteFrameSheet SpriteFrameSheet { get; private set; }

        /// <summary>What draws the sheet: the node itself here (125/XHunt sizes a node to its sheet's texture).</summary>
        public SpriteFrameSheetReferenceNode SpriteRenderer => this;

        public void SetSpriteFrameSheet(SpriteFrameSheet sheet)
        {
            SpriteFrameSheet = sheet;
        }
    }
}
