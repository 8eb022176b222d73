/*
 * Reads a minigame CommonResponse in which icons holds each item's value by position and
 * userSelection the picked position. It classifies the pick as a loss (value 0) or a big win, and
 * splits the other items into bonus items, flagged by positive additionalIcons entries, and the
 * rest. A round counts as last when exactly five values are present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Games.Game049.MiniGame
{
    class CashResponseWrapper
    {
        private const int LastRoundValuesCount = 5;
        private readonly CommonResponse _response;

        public bool IsLastRound
        {
            get { return _response.icons.Length == LastRoundValuesCount; }
        }

        public CashResponseWrapper(CommonResponse response)
        {
            _response = response;
        }

        public bool IsBigWin 
        {
            get
            {
                // A negative stored value is a big win on its own; in a last round, a pick equal
                // to the maximum also counts.
                return _response.icons[_response.userSelection] < 0 ||
                       (IsLastRound && _response.icons.Max() == _response.icons[_response.userSelection]);
            }
        }

        public bool IsLose
        {
            get { return _response.icons[_response.userSelection] == 0; }
        }

        public Tuple<int, long> SelectedItem
        {
            get 
            { 
                var value = _response.icons[_response.userSelection];
                return new Tuple<int, long>(_response.userSelection, value);
            }
        }

        public IEnumerable<Tuple<int, long>> BigWinBonusItems
        {
            get
            {
                if (_response.additionalIcons.IsNullOrEmpty()) yield break;

                int index = 0;
                // Positions follow additionalIcons while values are read from icons at the same
                // position, so additionalIcons must not be longer than icons.
                foreach (var i in _response.additionalIcons.Select(Convert.ToInt32))
                {
                    if (i > 0)
                        yield return new Tuple<int, long>(index, _response.icons[index]);
                    ++index;
                }
            }
        }

        public IEnumerable<Tuple<int, long>> NotSelectedItems
        {
            get
            {
                return IsLastRound ? GetNotSelectedItemsLastRound() : GetNotSelectedItems() ;
            }
        }

        private IEnumerable<Tuple<int, long>> GetNotSelectedItems()
        {
            return _response
                .icons
                .Select((score, index) => new Tuple<int, long>(index, score))
                .Where(i => i.Item1 != _response.userSelection && BigWinBonusItems.All(b => b.Item1 != i.Item1));
                
        }

        /// <summary>
        /// Example: icons 10, 50, 20, 50, 5 with selection 2 and no bonus items give (0,10),
        /// (1,-50), (3,-50), (4,5); each copy of the maximum is negated, matching the negative
        /// big-win convention.
        /// </summary>
        private IEnumerable<Tuple<int, long>> GetNotSelectedItemsLastRound()
        {
            var bigWinValue = _response.icons.Max();
            return _response
                    .icons
                    .Select((score, index) => new Tuple<int, long>(index, score == bigWinValue ? -score : score ))
                    .Where(i => i.Item1 != _response.userSelection && BigWinBonusItems.All(b => b.Item1 != i.Item1));
        }
    }
}
