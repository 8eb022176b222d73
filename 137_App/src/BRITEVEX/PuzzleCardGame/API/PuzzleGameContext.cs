/*
 * Holds the start of one puzzle card game in either of two shapes: an already activated game named
 * by its type and id, or a hero game id with its activation source and stop token. Each
 * constructor sets only its own properties, so the others keep their defaults: null strings, hero
 * game id 0, or a StopToken that never cancels.
 */
using System.Threading;
using SF.Common.UI;

namespace BRITEVEX.PuzzleCardGame.API
{
    public class PuzzleGameContext : IPuzzleGameContext
    {
        /// <summary>A game already activated: its type and id.</summary>
        public PuzzleGameContext(IViewContext viewContext, string gameType, string gameId)
        {
            ViewContext = viewContext;
            GameType = gameType;
            GameId = gameId;
        }

        /// <summary>A hero game to activate first, from the given source.</summary>
        public PuzzleGameContext(IViewContext viewContext, int heroGameId, string activationSource, CancellationToken stopToken)
        {
            ViewContext = viewContext;
            HeroGameId = heroGameId;
            ActivationSource = activationSource;
            StopToken = stopToken;
        }

        public IViewContext ViewContext { get; }
        public string GameType { get; }
        public string GameId { get; }
        public int HeroGameId { get; }
        public string ActivationSource { get; }
        public CancellationToken StopToken { get; }
    }
}
