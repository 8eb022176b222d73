/*
 * Activation command that takes a hero id, an activation source, a view context and a stop token,
 * and asynchronously returns HeroExternalGameInfo.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.PuzzleCardGame.HeroGame.Common.Model;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Activation.Command
{
    public interface IHeroGameActivationCommand
    {
        Task<HeroExternalGameInfo> Execute(int heroId, string activationSource, IViewContext viewContext, CancellationToken stopToken);
    }
}
