// Stand-in written from the program's callers: BRITEVEX.Components.Html.CanvasType is used here but not held by this program.

namespace BRITEVEX.Components.Html
{
    public partial class CanvasType
    {
        public static dynamic Notifications { get; set; }
    }
}
