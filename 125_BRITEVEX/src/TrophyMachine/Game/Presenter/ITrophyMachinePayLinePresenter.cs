/*
 * Awaits pay line animations under a token; StopAnimations ends them.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.TrophyMachine.Game.Presenter
{
    public interface ITrophyMachinePayLinePresenter
    {
        Task ShowPayLinesAnimations(CancellationToken token);
        void StopAnimations();
    }
}
