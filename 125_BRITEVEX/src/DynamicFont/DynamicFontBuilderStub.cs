/*
 * Stands in for the font builder where no dynamic font is needed: Load reports success at once,
 * and both Build methods leave every node untouched.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.DynamicFont.API;

namespace BRITEVEX.DynamicFont
{
    public class DynamicFontBuilderStub : IDynamicFontBuilder
    {
        public Task<bool> Load(DynamicFontType fontType, CancellationToken token)
        {
            return Task.FromResult(true);
        }

        public void Build(AbstractTextRendererNode textNode, DynamicFontType fontType)
        {
        }

        public void BuildMany(AbstractTextRendererNode[] textNodes, DynamicFontType fontType)
        {
        }
    }
}
