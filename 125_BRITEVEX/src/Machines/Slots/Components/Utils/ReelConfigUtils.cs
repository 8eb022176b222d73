/*
 * Derives the size of one symbol cell in a reel grid from two marker nodes.
 */
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.Utils
{
    public static class ReelConfigUtils
    {
        public static Vector2D SymbolSizeCalc(
            AbstractNode iconFrameStart,
            AbstractNode iconFrameEnd,
            int reelsCount,
            int lineCount
        )
        {
            // With at least two reels and two lines, the distance between the markers is divided
            // by the number of gaps: X from 100 to 500 over 5 reels gives 100. Otherwise the start
            // marker's bounding size is used.
            if (reelsCount > 1 && lineCount > 1)
            {
                var leftUp = iconFrameStart.TransformModel.Position;
                var rightBot = iconFrameEnd.TransformModel.Position;
                return new Vector2D(
                    (rightBot.X - leftUp.X) / (reelsCount - 1), 
                    (rightBot.Y - leftUp.Y) / (lineCount - 1));
            }
            return new Vector2D(
                (float)iconFrameStart.BoundingRect.Width, 
                (float)iconFrameStart.BoundingRect.Height);
        }
    }
}
