// Stand-in for the framework's settings of the fade behind a shown view (SF.Common.UI.ViewContext.FadeSettings): how
// dark the backdrop is (FadeCoefficient, 0 to 1).
namespace SF.Common.UI.ViewContext
{
    public class FadeSettings
    {
        public float FadeCoefficient { get; set; }

        /// <summary>How dark the backdrop starts (it goes to FadeCoefficient).</summary>
        public float InitialFadeCoefficient { get; set; }

        /// <summary>Whether the backdrop darkens gradually.</summary>
        public bool Animate { get; set; } = true;

        /// <summary>How long the backdrop takes to darken.</summary>
        public float Duration { get; set; }

        /// <summary>How dark the backdrop ends (its FadeCoefficient).</summary>
        public float FadeTo
        {
            get => FadeCoefficient;
            set => FadeCoefficient = value;
        }
    }
}
