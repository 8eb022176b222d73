/*
 * Supplies a bottom-aligned fade showing behaviour for adventure scenes, with duration 500, fade
 * target 0.1 and coefficient 0.92.
 */
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ViewContext;

namespace BRITEVEX.Adventures.Controller
{
    public static class AdventuresShowingBehavior<TScene> where TScene : AbstractNode
    {
        /// <summary>
        /// Each read builds a new instance, so one caller's changes do not leak to others.
        /// </summary>
        public static GenericShowingBehavior<TScene> AdventuresFade =>
            new GenericShowingBehavior<TScene>
            {
                Flags = ShowingBehaviorOptions.Show | ShowingBehaviorOptions.BottomAligned,
                FadeSettings =
                {
                    Duration = 500f,
                    FadeTo = 0.1f,
                    FadeCoefficient = 0.92f
                }
            };
    }
}
