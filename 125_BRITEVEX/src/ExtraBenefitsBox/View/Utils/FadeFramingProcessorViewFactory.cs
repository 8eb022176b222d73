/*
 * Builds the touch filter, the fade nodes and the animators, each animator driven by the game's
 * frame pulse, so the processors construct none of these directly.
 */
using Monosyne;
using Monosyne.Ext.Scene;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using SF.Common;

namespace BRITEVEX.ExtraBenefitsBox.View.Utils
{
    public class FadeFramingProcessorViewFactory
    {
        public RectangularTouchFilter CreateRectangularTouchFilter(Game game, Monosyne.Rectangle[] ignoredRectangles)
        {
            return new RectangularTouchFilter(game, ignoredRectangles);
        }

        public Animator CreateAnimator(Game game)
        {
            return new Animator(game.FramePulse);
        }

        public FadeNode CreateFadeNode(Game game, float fadeCoefficient)
        {
            return new FadeNode(game, fadeCoefficient);
        }
    }
}
