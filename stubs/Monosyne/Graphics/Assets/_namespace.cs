// Stand-in for the Monosyne.Graphics.Assets namespace, which 084's news feed imports; no type of it is used there.
namespace Monosyne.Graphics.Assets
{
}
