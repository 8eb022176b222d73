using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace BRITEVEX.DynamicFont.API
{
    /// <summary>
    /// Fonts downloaded for the player's locale: a font is loaded (its asset downloaded), then its glyphs are given to
    /// text nodes, which otherwise draw with the fonts baked into their scenes.
    /// </summary>
    public interface IDynamicFontBuilder
    {
        /// <summary>True once the font can be used.</summary>
        Task<bool> Load(DynamicFontType fontType, CancellationToken token);

        void Build(AbstractTextRendererNode textNode, DynamicFontType fontType);

        void BuildMany(AbstractTextRendererNode[] textNodes, DynamicFontType fontType);
    }
}
