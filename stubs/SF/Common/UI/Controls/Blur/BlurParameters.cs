// Stand-in for the framework's blur settings (SF.Common.UI.Controls.Blur.BlurParameters): the blur's radius and strength.
namespace SF.Common.UI.Controls.Blur
{
    public class BlurParameters
    {
        public BlurParameters(int radius, float multiplier)
        {
            Radius = radius;
            Multiplier = multiplier;
        }

        public int Radius { get; }

        public float Multiplier { get; }
    }
}
