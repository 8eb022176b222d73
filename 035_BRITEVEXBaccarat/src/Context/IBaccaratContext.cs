using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Threading;

namespace BRITEVEX.Baccarat.Context
{
    /// <summary>
    /// Lets controllers move work between action passes of the engine.
    /// </summary>
    public interface IBaccaratContext
    {
        /// <summary>
        /// Task completes when the pass returns back to original context.
        /// </summary>
        /// <param name="pass">Context pass.</param>
        /// <returns><see cref="Task"/></returns>
        Task SwitchContextTo(ActionCollectionPass pass);
    }
}
