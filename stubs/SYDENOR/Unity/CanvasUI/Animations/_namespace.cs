// Stand-in written from the program's callers: namespace SYDENOR.Unity.CanvasUI.Animations is used here but not held by this program.

namespace SYDENOR.Unity.CanvasUI.Animations
{
}
