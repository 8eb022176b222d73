/*
 * Handles cheat gestures for one row of equally sized reels. On initialize it makes the touchable
 * rectangle reelsCount reel widths wide and one reel high, then routes every touch to ProcessTouch
 * as engine 0.
 */
using Monosyne;
using Monosyne.Events;
using Monosyne.Input;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.UI.Controls
{
    public class CheatArea : AbstractCheatArea
    {
        private Size _reelSize;
        private readonly int _reelsCount;

        public CheatArea(Game game, Size reelSize, int reelsCount, IReelCheatConfig reelCheatConfig = null)
            : base(game, reelCheatConfig)
        {
            _reelSize = reelSize;
            _reelsCount = reelsCount;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            TouchableArea = new Rectangle(0, 0, _reelSize.Width * _reelsCount, _reelSize.Height);

            Disabled = false;

            TouchEvent += DoSwipeTouch;
        }

        protected override void OnDeinitialize()
        {
            base.OnDeinitialize();

            // Pairs with the subscription in OnInitialize so that each initialize adds exactly one
            // handler.
            TouchEvent -= DoSwipeTouch;
        }

        private void DoSwipeTouch(ContainerNode obj, AbstractTouchEvent e)
        {
            ProcessTouch(0, e);
        }

        protected override int GetReelIndex(int engine, Touch touch)
        {
            var transformModel = TransformModel;
            Vector2D posClick = new Vector2D(touch.Location);
            // The touch point is mapped back into node-local space, and X is truncated and divided
            // by reel width; e.g. width 200 and local X 450 give reel 2. The engine argument is
            // not used.
            var reelIndex = (int)transformModel.InvertTransformVector(ref posClick).X / _reelSize.Width;

            return reelIndex;
        }
    }
}
