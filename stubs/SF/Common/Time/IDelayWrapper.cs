// Stand-in for the framework's delay contract (SF.Common.Time.IDelayWrapper), which 125/FtueReferralReward registers;
// none of its members are used in the build.
namespace SF.Common.Time
{
    public interface IDelayWrapper
    {
        /// <summary>Waits the milliseconds (the player profile's timed animations).</summary>
        System.Threading.Tasks.Task Delay(int milliseconds);

        /// <summary>Waits the milliseconds unless cancelled first (103's coin popup closes itself after it).</summary>
        System.Threading.Tasks.Task Delay(int milliseconds, System.Threading.CancellationToken cancellationToken);
    }
}
