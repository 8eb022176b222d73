/*
 * Immutable fade settings: a start and a finish fade coefficient, plus fade-in and fade-out
 * durations. FadeFramingProcessor animates from start to finish on show and back from finish to
 * start on hide.
 */
namespace BRITEVEX.ExtraBenefitsBox.View.Utils
{
    public class FadeFramingParameters
    {
        public static readonly FadeFramingParameters ExtraBenefitsDefault = 
            new FadeFramingParameters(0, 0.8f, 300, 200);

        private readonly float _startFadeCoefficient;
        private readonly float _finishFadeCoefficient;
        private readonly float _fadeInTime;
        private readonly float _fadeOutTime;

        public float StartFadeCoefficient => _startFadeCoefficient;

        public float FinishFadeCoefficient => _finishFadeCoefficient;

        public float FadeInTime => _fadeInTime;

        public float FadeOutTime => _fadeOutTime;

        public FadeFramingParameters(float startFadeCoefficient, float finishFadeCoefficient, float fadeInTime, float fadeOutTime)
        {
            _startFadeCoefficient = startFadeCoefficient;
            _finishFadeCoefficient = finishFadeCoefficient;
            _fadeInTime = fadeInTime;
            _fadeOutTime = fadeOutTime;
        }
    }
}
