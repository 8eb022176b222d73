// Stand-in for the framework's canvas layers (SF.Common.View.Scene.CanvasLayer): the numbers of a screen's layers, as
// its canvas factory resolves them.
namespace SF.Common.View.Scene
{
    public static class CanvasLayer
    {
        /// <summary>The layer over a slot machine's screen.</summary>
        public const int SlotOverlay = 9;
    }
}
