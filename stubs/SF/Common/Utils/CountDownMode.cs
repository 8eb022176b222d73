// Stand-in for the framework's countdown timer modes (SF.Common.Utils.CountDownMode): what the timer counts in.
namespace SF.Common.Utils
{
    public enum CountDownMode
    {
        Seconds,

        /// <summary>A plain countdown to the end time (125's whammy spin animator steps on it).</summary>
        Regular,
        LowEnd,
        SamplePeriod
    }
}
