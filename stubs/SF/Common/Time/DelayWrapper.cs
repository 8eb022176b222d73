// Stand-in for the framework's delay (SF.Common.Time.DelayWrapper), which 125/FtueReferralReward registers; none of its
// members are used in the build.
namespace SF.Common.Time
{
    public class DelayWrapper : IDelayWrapper
    {
        public System.Threading.Tasks.Task Delay(int milliseconds) => System.Threading.Tasks.Task.Delay(milliseconds);

        public System.Threading.Tasks.Task Delay(int milliseconds, System.Threading.CancellationToken cancellationToken) =>
            System.Threading.Tasks.Task.Delay(milliseconds, cancellationToken);
    }
}
