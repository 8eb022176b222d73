// Stand-in for the framework's namespace Monosyne.Renderers.MultiLineRenderers, which 127's profile editor imports; no type of it is used there.
namespace Monosyne.Renderers.MultiLineRenderers
{
}
