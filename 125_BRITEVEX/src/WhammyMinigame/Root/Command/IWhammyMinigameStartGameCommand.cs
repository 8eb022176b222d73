/*
 * Starts the minigame in the given context and asynchronously reports a boolean outcome.
 */
using System.Threading.Tasks;
using BRITEVEX.WhammyMinigame.Api.Context;

namespace BRITEVEX.WhammyMinigame.Root.Command
{
    public interface IWhammyMinigameStartGameCommand
    {
        Task<bool> Execute(IWhammyMinigameContext viewContext);
    }
}
