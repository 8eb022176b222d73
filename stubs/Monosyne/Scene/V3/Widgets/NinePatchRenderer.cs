// Stand-in for the Monosyne engine's nine-patch renderer (Monosyne.Scene.V3.Widgets.NinePatchRenderer): the size the
// image is stretched to.
namespace Monosyne.Scene.V3.Widgets
{
    public class NinePatchRenderer
    {
        public Size Size { get; set; }
    }
}
