/*
 * Keeps two copies of the chips state: a synced one that callers read and a working one that
 * incoming deltas change. Both come from one converted ChipsDto, the working copy as a clone.
 * HasNewData compares the synced amount with the working amount plus its additional chips, and
 * SyncData copies the working state over the synced one and folds additional chips into the amount
 * in both.
 */
using System;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.Chips.Net.Dto;

namespace BRITEVEX.Chips.Model
{
        public class ChipsModel
        {
                #region Private members

                /// <summary>
                /// Synced state returned by Chips and ChipsAmount; SyncData replaces it and
                /// ClearChips zeroes its amounts.
                /// </summary>
                private ChipsDtoModel _allChips;
                /// <summary>
                /// Working state that the delta methods change and GetNewChip returns; AddNewChip
                /// replaces it outright.
                /// </summary>
                private ChipsDtoModel _newChips;

                #endregion

                #region Constructor

                public ChipsModel(ChipsDto chips)
                {
                        // Convert.ToInt32 throws when chipsAmount cannot be represented as an int.
                        var converteredChipsDto = new ChipsDtoModel
                        {
                                ChipsAmount = Convert.ToInt32(chips.chipsAmount),
                                AverageBet = chips.averageBet,
                                AverageTotalBet = chips.averageTotalBet,
                                Jackpot = chips.jackPot
                        };
                        _allChips = converteredChipsDto;
                        _newChips = converteredChipsDto.Clone();
                }

                #endregion

                #region Public members

                public int ChipsAmount
                {
                        get { return _allChips.ChipsAmount; }
                }

                public ChipsDtoModel Chips {
                       get { return _allChips; }
                }

                public void AddNewChip(ChipsDtoModel newState)
                {
                        _newChips = newState;
                }

                public ChipsDtoModel GetNewChip()
                {
                        return _newChips;
                }

                public void SetNewAverageBet(double averageBet)
                {
                       _newChips.AverageBet = averageBet;
                }

                public void AddDifNewChipsCounter(int chipsCounter)
                {
                        _newChips.ChipsAmount += chipsCounter;
                }

                public void AddDifNewAdditionalChips(int additionalChips)
                {
                        _newChips.AdditionalChips += additionalChips;
                }

                public void SyncData()
                {
                        _allChips = _newChips.Clone();

                        // Example: a working amount of 100 with 20 additional chips becomes 120
                        // and 0; the copy in _allChips is folded the same way.
                        _newChips.ChipsAmount += _newChips.AdditionalChips;
                        _newChips.AdditionalChips = 0;

                        _allChips.ChipsAmount += _allChips.AdditionalChips;
                        _allChips.AdditionalChips = 0;
                }

                public void ClearChips()
                {
                        // Only the amounts are zeroed; AverageBet, AverageTotalBet and Jackpot
                        // keep their values in both copies.
                        _allChips.ChipsAmount = 0;
                        _allChips.AdditionalChips = 0;
                        _newChips.ChipsAmount = 0;
                        _newChips.AdditionalChips = 0;
                }

                /// <summary>
                /// Pending additional chips count as new: synced 120 against working 120 + 0 is
                /// false, and after AddDifNewChipsCounter(5) 120 against 125 is true.
                /// </summary>
                public bool HasNewData()
                {
                        return _allChips.ChipsAmount != _newChips.ChipsAmount + _newChips.AdditionalChips;
                }

                #endregion
        }
}
