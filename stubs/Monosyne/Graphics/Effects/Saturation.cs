// Stand-in for the Monosyne engine's saturation effect (Monosyne.Graphics.Effects.Saturation): draws a colour
// correction node's children with its model's saturation (nothing is drawn here).
namespace Monosyne.Graphics.Effects
{
    public class Saturation : Effect
    {
        public Saturation(RenderSupport renderSupport)
        {
        }
    }
}
