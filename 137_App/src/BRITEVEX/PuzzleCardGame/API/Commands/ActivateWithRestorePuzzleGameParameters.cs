using System.Threading;
using SF.Common.UI;

namespace BRITEVEX.PuzzleCardGame.API.Commands
{
    /// <summary>
    /// What "BRITEVEX.PuzzleCardGame"/"ActivateWithRestorePuzzleGame" is sent with: the hero, where the activation
    /// comes from, the view context and the token that gives it up.
    /// </summary>
    public class ActivateWithRestorePuzzleGameParameters
    {
        public ActivateWithRestorePuzzleGameParameters(int heroId, string activationSource, IViewContext viewContext,
            CancellationToken stopToken)
        {
            HeroId = heroId;
            ActivationSource = activationSource;
            ViewContext = viewContext;
            StopToken = stopToken;
        }

        public int HeroId { get; }
        public string ActivationSource { get; }
        public IViewContext ViewContext { get; }
        public CancellationToken StopToken { get; }
    }
}
