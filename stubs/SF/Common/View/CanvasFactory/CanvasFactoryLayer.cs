// Stand-in for the framework's canvas layers (SF.Common.View.CanvasFactory.CanvasFactoryLayer): the layer numbers a
// canvas factory resolves containers by. Only the layer a caller names; its number is guessed (the slot screen's
// layers above the reels, below the bottom panel at 7).
namespace SF.Common.View.CanvasFactory
{
    public enum CanvasFactoryLayer
    {
        StaticInfoHigh = 6
    }
}
