using System.Threading;
using System.Threading.Tasks;
using Monosyne.Actions;
using Monosyne.Scene.V3;

namespace BRITEVEX.Baccarat.ActionStarter
{
    /// <summary>
    /// Abstraction over node actions, so they can be awaited and cancelled without a direct scene
    /// dependency.
    /// </summary>
    public interface IBaccaratActionStarter
    {
        /// <summary>
        /// Starts the action with a cancellation token.
        /// </summary>
        /// <param name="node">The node the action is started on.</param>
        /// <param name="abstractAction">The action to start.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns><see cref="Task"/> of <see cref="bool"/> that result of action.</returns>
        Task<bool> StartActionAsync(AbstractNode node, AbstractAction abstractAction, CancellationToken cancellationToken);
    }
}
