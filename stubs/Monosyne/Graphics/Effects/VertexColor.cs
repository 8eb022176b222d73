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

        /// <summary>Its bit in an effect factory's interface mask.</summary>
        public const long InterfaceMask = 1;
    }
}
