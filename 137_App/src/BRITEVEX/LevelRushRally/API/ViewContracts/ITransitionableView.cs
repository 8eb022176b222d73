using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.LevelRushRally.API.ViewContracts
{
    /// <summary>
    /// A Level Rush Rally screen that plays its way in and out (the task ends when the way in or out has played).
    /// </summary>
    public interface ITransitionableView
    {
        Task PlayEnter(CancellationToken cancellationToken = default(CancellationToken), object tag = null);

        Task PlayExit(CancellationToken cancellationToken = default(CancellationToken), object tag = null);
    }
}
