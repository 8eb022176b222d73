// Stand-in for the Monosyne engine's namespace Monosyne.Content.Scene.V3: 125/SlotoBucks names it; nothing it uses from it is in the build.
namespace Monosyne.Content.Scene.V3
{
}
