using System.Collections.Generic;

namespace BRITEVEX.Baccarat.Config
{
    /// <summary>
    /// Config for Baccarat game.
    /// </summary>
    public interface IBaccaratConfig
    {
        /// <summary>
        /// First score that game should get to play.
        /// </summary>
        int FirstSpecialScore { get; }

        /// <summary>
        /// The maximum value at which score will be displayed.
        /// </summary>
        int MaxChipsAmount { get; }

        /// <summary>
        /// Scores for game playing.
        /// </summary>
        Dictionary<int, int> SpecialScores { get; }
    }
}
