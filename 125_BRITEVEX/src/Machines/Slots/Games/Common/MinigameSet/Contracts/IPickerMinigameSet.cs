/*
 * Groups a picker minigame id with its view holder, data builder and action source.
 */
using System;
using ReelsEngine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts
{
    public interface IPickerMinigameSet
    {
        int MinigameId { get; }
        IPickerMinigameViewHolder ViewHolder { get; }
        IPickerMinigameDataBuilder DataBuilder { get; }
        IPickerMinigameActionSource ActionSource { get; }
        /// <summary>
        /// Curried: takes an int and a spin response, then returns a function from a minigame win
        /// response to a double.
        /// </summary>
        Func<int, SpinResponseEx, Func<SpinMiniGameWinResponse, double>> DeltaCalculatorWinSource { get; }
        bool ShouldReanalyzeFeatures { get; }

        void Initialize(IPickerMinigameInitializeContext context);
    }
}
