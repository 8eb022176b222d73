// Stand-in for the Monosyne engine's mask modes (Monosyne.Graphics.Effects.MaskMode): a mask selects or cuts out.
namespace Monosyne.Graphics.Effects
{
    public enum MaskMode
    {
        Select,
        Exclude,
        BackgroundOfForeground
    }
}
