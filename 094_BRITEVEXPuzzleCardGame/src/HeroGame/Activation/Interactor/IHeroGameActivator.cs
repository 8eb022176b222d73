/*
 * Internal activator that turns a hero id, an activation source and a stop token into
 * HeroExternalGameInfo asynchronously.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.PuzzleCardGame.HeroGame.Common.Model;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Activation.Interactor
{
    internal interface IHeroGameActivator
    {
        Task<HeroExternalGameInfo> Activate(int heroId, string activationSource, CancellationToken stopToken);
    }
}
