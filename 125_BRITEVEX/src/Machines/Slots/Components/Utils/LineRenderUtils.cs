/*
 * Helpers for a reels line renderer. One rewrites the alpha of every drawable line and keeps its
 * RGB. The other makes every line fully opaque again through the default alpha of 255 and then
 * empties the list.
 */
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Utils
{
    public static class LineRenderUtils
    {
        public static void UpdateDrawableLinesAlpha(IReelsLinesObject lineRender, byte alpha = 255)
        {
            foreach (var drawableLine in lineRender.DrawableLines)
            {
                var color = drawableLine.Color;
                drawableLine.Color = new Monosyne.Color(color.R, color.G, color.B, alpha);
            }
        }

        public static void ClearDrawableLines(IReelsLinesObject lineRender)
        {
            UpdateDrawableLinesAlpha(lineRender);
            lineRender.DrawableLines.Clear();
        }
    }
}
