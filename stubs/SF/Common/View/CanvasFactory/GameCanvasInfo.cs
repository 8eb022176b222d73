// Stand-in for the framework's game canvas layers (SF.Common.View.CanvasFactory.GameCanvasInfo): the layers of a machine's
// root canvas, from the machine's game view up to the top panel.
namespace SF.Common.View.CanvasFactory
{
    public enum GameCanvasInfo
    {
        AutHost,
        SlotHost,
        TopPanel
    }
}
