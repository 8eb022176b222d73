// Stand-in for the framework's settings of the scale of a shown view (SF.Common.UI.ViewContext.ScaleSettings): the scale
// the view is shown at (a machine's popup at its game view's scale).
namespace SF.Common.UI.ViewContext
{
    public class ScaleSettings
    {
        public float ScaleTo { get; set; } = 1f;
    }
}
