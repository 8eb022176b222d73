// Stand-in for the Monosyne.Scene.V3.Widgets.Renderers.MaskedBitmap namespace, which 125/SlotoStore imports; no type of it is used there.
namespace Monosyne.Scene.V3.Widgets.Renderers.MaskedBitmap
{
}
