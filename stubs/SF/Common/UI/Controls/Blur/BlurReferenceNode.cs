// Stand-in for the framework's blurred sprite node (SF.Common.UI.Controls.Blur.BlurReferenceNode): a node that draws a
// blurred copy of the sprite sheet it was last given (kept; nothing is drawn here).
using Monosyne;
using Monosyne.Scene.V3;

namespace SF.Common.UI.Controls.Blur
{
    public class BlurReferenceNode : ContainerNode
    {
        public BlurReferenceNode(Game game, BlurParameters parameters) : base(game)
        {
            Parameters = parameters;
        }

        public BlurParameters Parameters { get; }

        public object SpriteFrameSheetReference { get; private set; }

        public void UpdateSprite(object spriteFrameSheet)
        {
            SpriteFrameSheetReference = spriteFrameSheet;
        }
    }
}
