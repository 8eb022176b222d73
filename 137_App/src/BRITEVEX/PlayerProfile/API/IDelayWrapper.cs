using System.Threading.Tasks;

namespace BRITEVEX.PlayerProfile.API
{
    /// <summary>Waits a number of milliseconds (the profile view's timed animations wait through it).</summary>
    public interface IDelayWrapper
    {
        Task Delay(int delayTime);
    }
}
