// Stand-in for the Monosyne engine's saturation effect (Monosyne.Graphics.Effects.Saturation): draws a colour
// correction node's children with its model's saturation (nothing is drawn here).
namespace Monosyne.Graphics.Effects
{
    public class Saturation : Effect
    {
        public Saturation(RenderSupport renderSupport)
        {
        }

        /// <summary>Its bit in an effect factory's interface mask.</summary>
        public const long InterfaceMask = 2;
    }
}
