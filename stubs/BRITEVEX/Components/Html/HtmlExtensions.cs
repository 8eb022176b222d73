// Stand-in written from the program's callers: BRITEVEX.Components.Html.HtmlExtensions is used here but not held by this program.

namespace BRITEVEX.Components.Html
{
    public static partial class HtmlExtensions
    {
        public static dynamic GetCanvas(this global::BRITEVEX.Contracts.Arena.ICanvasProvider self, dynamic notifications) => default;
    }
}
