// Stand-in for the framework's arena canvas provider (BRITEVEX.Contracts.Arena.ICanvasProvider): the arena's canvases
// that its components draw on.
namespace BRITEVEX.Contracts.Arena
{
    public interface ICanvasProvider
    {
        /// <summary>The arena's canvas of the kind given.</summary>
        global::Monosyne.Scene.V3.ContainerNode GetCanvas(global::BRITEVEX.Components.Html.CanvasType canvasType);
    }
}
