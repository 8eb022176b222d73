// Stand-in for the Monosyne engine's multi-mask settings of a mask node (Monosyne.Graphics.Effects.MultiMaskModel).
namespace Monosyne.Graphics.Effects
{
    public class MultiMaskModel
    {
        public MaskMode MaskMode { get; set; }
    }
}
