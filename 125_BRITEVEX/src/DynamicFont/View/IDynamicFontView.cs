/*
 * Exposes one text node as an AbstractTextRendererNode.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.DynamicFont.View
{
	public interface IDynamicFontView
	{
		AbstractTextRendererNode TextNode { get; }
	}
}
