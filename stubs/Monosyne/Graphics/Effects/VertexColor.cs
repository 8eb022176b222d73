// Stand-in for the Monosyne engine's vertex colour effect (Monosyne.Graphics.Effects.VertexColor): draws with each
// vertex's own colour (125's win lines).
namespace Monosyne.Graphics.Effects
{
    public class VertexColor : Effect
    {
        public VertexColor(RenderSupport renderSupport)
        {
            RenderSupport = renderSupport;
        }

        public RenderSupport RenderSupport { get; }
    }
}
