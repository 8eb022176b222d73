using System.Threading;
using SF.Common.UI;

namespace BRITEVEX.PuzzleCardGame.API.HeroGame.Context
{
    /// <summary>
    /// What "BRITEVEX.PuzzleCardGame"/"HeroGameRestore" is sent with: the hero whose unfinished games are restored,
    /// the view context and the token that gives it up.
    /// </summary>
    public class HeroGameRestoreParameters
    {
        public HeroGameRestoreParameters(int heroId, IViewContext viewContext, CancellationToken stopToken)
        {
            HeroId = heroId;
            ViewContext = viewContext;
            StopToken = stopToken;
        }

        public int HeroId { get; }
        public IViewContext ViewContext { get; }
        public CancellationToken StopToken { get; }
    }
}
