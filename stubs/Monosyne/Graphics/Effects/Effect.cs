// Stand-in for the Monosyne engine's draw effect (Monosyne.Graphics.Effects.Effect).
namespace Monosyne.Graphics.Effects
{
    public abstract class Effect
    {
    }
}
