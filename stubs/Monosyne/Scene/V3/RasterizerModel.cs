// Stand-in for the Monosyne engine's rasterizer settings (Monosyne.Scene.V3.RasterizerModel): the rectangle a rasterizer
// node clips its children to, and whether it clips.
namespace Monosyne.Scene.V3
{
    public class RasterizerModel
    {
        public Rectangle Scissor { get; set; }

        public bool ScissorEnable { get; set; }
    }
}
