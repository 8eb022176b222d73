// Stand-in for the Monosyne engine's TexturedMeshNode: a control that draws a textured mesh (nothing is drawn here).
namespace Monosyne.Scene.V3
{
    public class TexturedMeshNode : ControlNode
    {
        public TexturedMeshNode(Game game) : base(game)
        {
        }
    }
}
