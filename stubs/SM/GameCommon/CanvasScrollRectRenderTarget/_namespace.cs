// Stand-in written from the program's callers: namespace SM.GameCommon.CanvasScrollRectRenderTarget is used here but not held by this program.

namespace SM.GameCommon.CanvasScrollRectRenderTarget
{
}
