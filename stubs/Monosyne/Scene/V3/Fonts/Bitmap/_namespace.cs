// The engine's bitmap fonts namespace, which 125/CasinoGuard's raid popups import; no type of it is used in the build.
namespace Monosyne.Scene.V3.Fonts.Bitmap
{
}
