// Stand-in for the framework's arena canvas kinds (BRITEVEX.Components.Html.CanvasType): which of the arena's canvases a
// component draws on.

namespace BRITEVEX.Components.Html
{
    public enum CanvasType
    {
        /// <summary>The canvas above the arena's content, for announcements and notifications.</summary>
        Notifications,
        /// <summary>The arena's main canvas, where a component's screen covers the arena (125/Adventures' map).</summary>
        CIRCLE
    }
}
