/*
 * Wraps jackpot games by game id and the jackpot list behind a single NoData check, so callers get
 * empty results instead of nulls or a disabled feature's data. The shared Empty instance has no
 * dictionary, list or feature, so every accessor must go through NoData before touching those
 * fields.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.Feature;

namespace BRITEVEX.Jackpot.Extensions
{
    public class JackpotCollection
    {
        private readonly Dictionary<int, JackpotGame> _games;
        private readonly List<JackpotInfo> _jackpots;
        private readonly JackpotFeature _feature;

        private readonly bool _noData;
        /// <summary>
        /// True for Empty, when no feature was passed, or when the feature is switched off, even if
        /// data was supplied.
        /// </summary>
        public bool NoData =>  _noData || _feature == null || !_feature.IsEnabled;
        public static readonly JackpotCollection Empty = new JackpotCollection();

        public JackpotCollection(Dictionary<int, JackpotGame> games, List<JackpotInfo> jackpots, JackpotFeature feature)
        {
            _games = games;
            _jackpots = jackpots;
            _feature = feature;
            
            _noData = false;
        }

        private JackpotCollection()
        {
            _noData = true;
        }

        /// <summary>
        /// Otherwise returns the dictionary's live Values view, so later changes to the dictionary
        /// show through.
        /// </summary>
        public ICollection<JackpotGame> Games => NoData ? Core.Utils.Array<JackpotGame>.Empty : _games.Values;

        public IEnumerable<JackpotInfo> Jackpots => NoData ? Enumerable.Empty<JackpotInfo>() : _jackpots;

        public JackpotGame GetJackpotGameInfo(int gameId)
        {
            // Returns null both for an unknown gameId and when there is no data, so callers cannot
            // tell the two cases apart.
            return NoData ? null : _games.TryGetValue(gameId, out var jackpot) ? jackpot : null;
        }
    }
}
