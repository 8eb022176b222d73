// A tutorial step view that cuts highlighted areas out of the dimming layer, each with its mask texture.
using Monosyne;
using Monosyne.Graphics;

namespace BRITEVEX.Tutorial.Api.Handler.View
{
    public interface IHighlightedTutorial
    {
        Rectangle[] HighlightAreas { get; }

        Texture2D[] HighlightTextures { get; }
    }
}
