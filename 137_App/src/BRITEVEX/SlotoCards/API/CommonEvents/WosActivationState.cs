namespace BRITEVEX.SlotoCards.API.CommonEvents
{
    /// <summary>
    /// The album's wheel of stars as its indication reads it: whether the wheel is on, whether a spin can be made now,
    /// and the milliseconds until the next spin.
    /// </summary>
    public class WosActivationState
    {
        public WosActivationState(bool isFeatureAvailable, bool isSpinAvailable, double timeToCraft)
        {
            IsFeatureAvailable = isFeatureAvailable;
            IsSpinAvailable = isSpinAvailable;
            TimeToCraft = timeToCraft;
        }

        public bool IsFeatureAvailable { get; }

        public bool IsSpinAvailable { get; }

        /// <summary>Milliseconds until the next spin.</summary>
        public double TimeToCraft { get; }
    }
}
