/*
 * Holds three Baccarat settings in readonly fields set once by the constructor. SpecialScores
 * returns the same dictionary instance that was passed in, so any change to it shows through the
 * config. BaccaratInfoController matches its keys against the current chips amount.
 */
using System.Collections.Generic;

namespace BRITEVEX.Baccarat.Config
{
    public class BaccaratConfig : IBaccaratConfig
    {
        private readonly int _firstSpecialScore;
        private readonly int _maxChipsAmount;
        private readonly Dictionary<int, int> _specialScores;

        public BaccaratConfig(int firstSpecialScore, int maxChipsAmount, Dictionary<int, int> specialScores)
        {
            _firstSpecialScore = firstSpecialScore;
            _maxChipsAmount = maxChipsAmount;
            _specialScores = specialScores;
        }

        /// <inheritdoc cref="IBaccaratConfig.FirstSpecialScore" />
        public int FirstSpecialScore => _firstSpecialScore;

        /// <inheritdoc cref="IBaccaratConfig.MaxChipsAmount" />
        public int MaxChipsAmount => _maxChipsAmount;

        /// <inheritdoc cref="IBaccaratConfig.SpecialScores" />
        public Dictionary<int, int> SpecialScores => _specialScores;
    }
}
