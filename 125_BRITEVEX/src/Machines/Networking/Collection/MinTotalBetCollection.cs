/*
 * Indexes MinTotalBet feature triggers by the total bet in each trigger's first value and keeps
 * those bets sorted ascending. Callers can fetch a trigger by exact bet or by the nearest
 * configured bet at or below a given bet, and can look up a bet by range id or find the nearest
 * configured bet at or above a given one. The smallest and largest configured bets act as
 * fallbacks, and both are 0 when there are no triggers.
 */
namespace BRITEVEX.Machines.Networking.Collection
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Linq.Extras;
    using BRITEVEX.GameNRE.Model;
    using BRITEVEX.Machines.Networking.Model;

    public class MinTotalBetCollection
    {
        private readonly Dictionary<double, NreFeaturesTrigger> _minTotalBetFeatureTriggerMapping;
        private readonly List<double> _minTotalBets;

        private double _minMinTotalBet;
        private double _maxMinTotalBet;

        public MinTotalBetCollection(IEnumerable<NreFeaturesTrigger> featureTriggers)
        {
            _minTotalBets = new List<double>();
            _minTotalBetFeatureTriggerMapping = new Dictionary<double, NreFeaturesTrigger>();
            Init(featureTriggers.ByWinType(FeaturesType.MinTotalBet));
        }

        public double MinMinTotalBet
        {
            get
            {
                return _minMinTotalBet;
            }
        }

        public double MaxMinTotalBet
        {
            get
            {
                return _maxMinTotalBet;
            }
        }
        
        /// <summary>
        /// Values[0] must convert to a double, and two triggers with the same bet make
        /// Dictionary.Add throw ArgumentException. Min and max are taken before sorting, which does
        /// not change them.
        /// </summary>
        private void Init(IEnumerable<NreFeaturesTrigger> featureTriggers)
        {
            foreach (NreFeaturesTrigger trigger in featureTriggers)
            {
                double totalBet = Convert.ToDouble(trigger.Values[0]);
                _minTotalBets.Add(totalBet);
                _minTotalBetFeatureTriggerMapping.Add(totalBet, trigger);
            }

            _minMinTotalBet = _minTotalBets.Count == 0 ? 0 : _minTotalBets.Min();
            _maxMinTotalBet = _minTotalBets.Count == 0 ? 0 : _minTotalBets.Max();

            _minTotalBets.Sort((pairA, pairB) => pairA.CompareTo(pairB));
        }

        /// <summary>
        /// Exposes the internal sorted list itself, not a copy, typed as read-only.
        /// </summary>
        public IReadOnlyList<double> MinTotalBets
        {
            get
            {
                return _minTotalBets;
            }
        }

        /// <summary>
        /// Matches by exact double key and returns null when no trigger has that bet.
        /// </summary>
        public NreFeaturesTrigger GetFeatureByMinTotalBet(double minTotalBet)
        {
            NreFeaturesTrigger feature;
            _minTotalBetFeatureTriggerMapping.TryGetValue(minTotalBet, out feature);
            
            return feature;
        }

        public NreFeaturesTrigger GetFeatureByFloorTotalBet(double totalBet)
        {
            double floorMinTotalBet = GetFloorMinTotalBet(totalBet);
            return GetFeatureByMinTotalBet(floorMinTotalBet);
        }

        /// <summary>
        /// Linear scan by TriggerId; throws InvalidOperationException when no trigger has the id.
        /// </summary>
        public double GetMinTotalBetByRangeId(int rangeId)
        {
            foreach (var pair in _minTotalBetFeatureTriggerMapping)
            {
                if (pair.Value.TriggerId == rangeId)
                    return pair.Key;
            }

            throw new InvalidOperationException(string.Format("There is no bet range with id '{0}'", rangeId));
        }

        /// <summary>
        /// Largest configured bet not above totalBet, else the smallest: with bets 1, 5 and 10, a
        /// bet of 7 gives 5 and 0.5 gives 1. With no bets it returns 0.
        /// </summary>
        public double GetFloorMinTotalBet(double totalBet)
        {
            if (_minTotalBets.Count == 0)
                return _minMinTotalBet;

            return _minTotalBets
                .OrderByDescending(minTotalBet => minTotalBet)
                .FirstOrDefault(minTotalBet => minTotalBet <= totalBet, _minMinTotalBet);
        }

        /// <summary>
        /// Smallest configured bet not below totalBet, else the largest: with bets 1, 5 and 10, a
        /// bet of 7 gives 10 and 12 also gives 10.
        /// </summary>
        public double GetCeilingMinTotalBet(double totalBet)
        {
            if (_minTotalBets.Count == 0)
                return _maxMinTotalBet;

            return _minTotalBets
                .OrderBy(minTotalBet => minTotalBet)
                .FirstOrDefault(minTotalBet => minTotalBet >= totalBet, _maxMinTotalBet);
        }
    }
}
