/*
 * Asynchronous asset load that takes a stop token and reports a bool result.
 */
using System.Threading;
using Core;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.Interactor
{
    public interface IHeroWidgetRootInteractor
    {
        System.Threading.Tasks.Task<bool> LoadAssets(CancellationToken stopToken);
    }
}
