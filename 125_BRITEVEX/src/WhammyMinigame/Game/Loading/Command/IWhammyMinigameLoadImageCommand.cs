using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace BRITEVEX.WhammyMinigame.Game.Loading.Command
{
    /// <summary>
    /// Loads and creates node with image.
    /// </summary>
    public interface IWhammyMinigameLoadImageCommand
    {
        /// <summary>
        /// Executes command.
        /// </summary>
        /// <param name="url">Image url.</param>
        /// <returns>Abstract node with image.</returns>
        Task<AbstractNode> Execute(string url);
    }
}
