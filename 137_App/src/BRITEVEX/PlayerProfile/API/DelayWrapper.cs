using System.Threading.Tasks;

namespace BRITEVEX.PlayerProfile.API
{
    /// <summary>Waits with Task.Delay.</summary>
    public class DelayWrapper : IDelayWrapper
    {
        public Task Delay(int delayTime) => Task.Delay(delayTime);
    }
}
