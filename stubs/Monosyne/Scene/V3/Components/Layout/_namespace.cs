// Stand-in for the framework's namespace Monosyne.Scene.V3.Components.Layout: 024 names it; nothing it uses from it is in the build.
namespace Monosyne.Scene.V3.Components.Layout
{
}
