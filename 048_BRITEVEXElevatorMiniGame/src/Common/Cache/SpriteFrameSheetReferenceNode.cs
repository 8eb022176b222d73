/*
 * Sprite renderer node whose frame sheet can be swapped at any time. On initialize it takes
 * missing sizes from its parent and bounds and makes the sprite fill its bounds.
 */
using Monosyne;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Sprite;

namespace BRITEVEX.ElevatorMiniGame.Common.Cache
{
    public class SpriteFrameSheetReferenceNode : SpriteRendererNode
    {
        public SpriteFrameSheetReferenceNode(Monosyne.Game game) :
            base(game, new SpriteRenderer())
        {
        }

        public void SetSpriteFrameSheet(SpriteFrameSheet frameSheet)
        {
            SpriteRenderer.SpriteFrameSheet = frameSheet;
        }

        public SpriteRenderer NormalSpriteRenderer => (SpriteRenderer) SpriteRenderer;

        protected override void OnInitialize()
        {
            // Example: a zero bounding rect under a 200x100 parent becomes 200x100 at its old
            // position, and a zero-size renderer then becomes 200x100 too; without a parent the
            // rect stays zero.
            var boundingRectIsEmpty = BoundingRect.Size() == Size.Zero;

            if (boundingRectIsEmpty && Parent != null)
            {
                BoundingRect = new Rectangle(BoundingRect.Position(),
                    Parent.BoundingRect.Size());
            }

            var spriteRendererSizeIsEmpty = SpriteRenderer.Size == Size.Zero;

            if (spriteRendererSizeIsEmpty)
            {
                SpriteRenderer.Size = BoundingRect.Size();
            }

            NormalSpriteRenderer.StretchMode = StretchMode.Fill;

            base.OnInitialize();
        }
    }
}
