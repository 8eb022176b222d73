using System.Threading.Tasks;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using Monosyne;

namespace BRITEVEX.CoinsFlyAnimation.Api.Command
{
    /// <summary>
    /// Plays the fixed coin fly animation and completes when it has finished.
    /// </summary>
    public interface IShowCoinsFlyFixedAnimationCommand
    {
        Task<Unit> Execute(CoinsFlyFixedAnimationParameters data);
    }
}
